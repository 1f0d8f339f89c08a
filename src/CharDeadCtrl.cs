/*
 * Swaps the object's material texture between an idle and a dead image. Start shows the idle one,
 * and CharDeadSet picks DeadGo or LiveGo from its flag.
 */
using UnityEngine;

public class CharDeadCtrl : MonoBehaviour
{
    public Texture IdleTexture;
    public Texture DeadTexture;

    private Renderer m_Renderer;

    private void Start()
    {
        m_Renderer = gameObject.GetComponent<Renderer>();
        CharDeadSet(false);
    }

    public void CharDeadSet(bool Dead)
    {
        if (Dead)
        {
            DeadGo();
        }
        if (Dead == false)
        {
            LiveGo();
        }
    }

    public void DeadGo()
    {
        // The Renderer is looked up again here, so the call works even when it arrives before
        // Start has cached it.
        m_Renderer = this.GetComponent<Renderer>();
        m_Renderer.material.mainTexture = DeadTexture;
    }

    public void LiveGo()
    {
        m_Renderer = this.GetComponent<Renderer>();
        m_Renderer.material.mainTexture = IdleTexture;
    }
}
