using System.IO;
using Xunit;

// Job 12: system settings (SystemSettingBoardManager): the music, sound, scene-effect and attack-effect switches and
// "hide other players", saved in PlayerPrefs on each change and read again at the next start (only when the saved
// settings are complete: the "SoundEffect" key is their mark); hiding other players hides their boards.
public class Job12SettingsTests
{
    const string Settings = ClientSession.Anchor + "SystemSettingBoard(Clone)/";
    const string Bob = ClientSession.Anchor + "BloodBarBoard(Clone)/bob";

    static void OpenSettings(ClientSession c)
    {
        c.LoginToHud();
        // Bob's board must be up, or hiding other players has nothing to hide.
        c.WaitFor(Bob + "/Name label=\"bob\"");
        c.Run("click " + ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/b_but/But(9sets)");
        c.WaitFor(Settings + "hideOtherPlayer/Sprite (hide)");
    }

    [Fact]
    public void TheSwitchesAreSavedAndHidingOtherPlayersHidesTheirBoards()
    {
        using (ClientSession c = new ClientSession("job12_settings.txt"))
        {
            OpenSettings(c);
            // The sprite reads "hide" while others are shown and "show" while they are hidden.
            Assert.Contains(Settings + "hideOtherPlayer/Sprite (hide) sprite=hide", c.Run("show"));
            c.Run("click " + Settings + "music/off");
            c.Run("click " + Settings + "sceneEffect/on");
            c.Run("click " + Settings + "hideOtherPlayer");
            string s = c.WaitFor(Bob + " (inactive)");
            Assert.Contains(Settings + "music/mBackground sprite=off (2)", s);
            Assert.Contains(Settings + "sceneEffect/mBackground sprite=on (1)", s);
            Assert.Contains(Settings + "hideOtherPlayer/Sprite (hide) sprite=show", s);
            // Each change is written at once, so the file holds it while the client still runs.
            string prefs = File.ReadAllText(Path.Combine(c.DataDir, "PlayerPrefs.txt"));
            // There is one line per key: type, key and value, tab-separated; 0 is off.
            Assert.Contains("i\tMusic\t0\n", prefs);
            Assert.Contains("i\tSceneEffect\t1\n", prefs);
            Assert.Contains("i\tHideOther\t1\n", prefs);

            c.Run("click " + Settings + "hideOtherPlayer");
            // Bob's board line with no "(inactive)" after it means he is shown again.
            c.WaitFor(Bob + "\n");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void SavedSettingsApplyAtTheNextStart()
    {
        // SoundEffect is present, so the whole set is read.
        string saved = "i\tSoundEffect\t1\ni\tMusic\t0\ni\tSceneEffect\t0\ni\tAttackEffect\t1\ni\tHideOther\t1\n";
        using (ClientSession c = new ClientSession(saved, new[] { "job12_settings.txt" }))
        {
            c.LoginToHud();
            // Bob is hidden from the start, before the settings board opens.
            c.WaitFor(Bob + " (inactive)");
            c.Run("click " + ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/b_but/But(9sets)");
            string s = c.WaitFor(Settings + "hideOtherPlayer/Sprite (hide) sprite=show");
            Assert.Contains(Settings + "music/mBackground sprite=off (2)", s);
            Assert.Empty(c.Errors);
        }
    }

    // Without the "SoundEffect" key the saved settings are not read: other players stay shown.
    [Fact]
    public void IncompleteSavedSettingsAreIgnored()
    {
        // HideOther is given alone, with no SoundEffect mark.
        using (ClientSession c = new ClientSession("i\tHideOther\t1\n", new[] { "job12_settings.txt" }))
        {
            OpenSettings(c);
            Assert.Contains(Settings + "hideOtherPlayer/Sprite (hide) sprite=hide", c.Run("show"));
            Assert.Contains(Bob + "\n", c.Run("show"));
            Assert.Empty(c.Errors);
        }
    }
}
