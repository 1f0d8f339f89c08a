/*
 * Counts the days the game is played. It keeps the last counted moment in PlayerPrefs and raises a
 * stored day counter when at least one full day has passed since that moment.
 */
using UnityEngine;


public class PlayDaysCtrl : Singleton<PlayDaysCtrl> {
    private System.DateTime AddStartTime;
    private System.DateTime AddElapseTime;
    private string StringDate;
    private string newStringDate;
    private System.DateTime OldDate;
    private System.DateTime newDate;
    
    void Start () {
        DaysChecks();
	}
	
	public void DaysChecks() {
        StringDate = PlayerPrefs.GetString("PlayDate");
        if (string.IsNullOrEmpty(StringDate))
        {
            StringDate = System.Convert.ToString(System.DateTime.Now, System.Globalization.CultureInfo.InvariantCulture);
            PlayerPrefs.SetString("PlayDate", StringDate);
            PlayerPrefs.Save();
            // The moment just saved is the one read back below, so the check that follows finds
            // zero days and a first launch counts only once.
            AddPlayDays(1);
        }

        OldDate = System.Convert.ToDateTime(StringDate, System.Globalization.CultureInfo.InvariantCulture);
        newDate = System.DateTime.Now;
        System.TimeSpan difference = newDate - OldDate;

        // Only whole days count: a stored moment 30 hours old gives 1, and 23 hours gives 0; when
        // it counts, the stored moment is replaced by now.
        int daysFromLastTime = difference.Days;

        if (daysFromLastTime >= 1)
        {
            newStringDate = System.Convert.ToString(newDate, System.Globalization.CultureInfo.InvariantCulture);
            PlayerPrefs.SetString("PlayDate", newStringDate);
            PlayerPrefs.Save();
            AddPlayDays(1);
        }
    }
    public void AddPlayDays(int _AddDays) {
        int _PlayDayTime = PlayerPrefs.GetInt("PlayDayTime");
        _PlayDayTime += 1;
        PlayerPrefs.SetInt("PlayDayTime", _PlayDayTime);
        PlayerPrefs.Save();
    }
}
