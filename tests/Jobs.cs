using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Jobs : Play
{
    [Fact]
    public void VersionCheckWipesOtherVersionsDataOnce()
    {
        PlayerPrefs.SetInt("VersionNum", 1);
        PlayerPrefs.SetInt("BestScore", 500);
        Engine.Scenes["Gate"] = () => new GameObject("Version").AddComponent<VersionChecker>();
        SceneManager.LoadScene("Gate");
        Engine.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("BestScore"));
        PlayerPrefs.SetInt("BestScore", 500);
        SceneManager.LoadScene("Gate");
        Assert.Equal(500, PlayerPrefs.GetInt("BestScore"));
    }
}
