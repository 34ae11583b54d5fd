using Xunit;

// Job 52: the reincarnation trial (team dungeon). In the town (a shared map) the server's invitation (1136) shows the
// HUD's invitation button (Button(lun1)); it opens the invitation board, whose accept (1137) moves the player into the
// trial (71, map type team work). There the instance's state (1059) shows the prepare board: invite friends (1136,
// 1138, 1141), get ready (1066); drops (1057) open the roll board (1056, 1058, 1071); the end (1067) leaves.
public class Job52TrialTests
{
    const string LunButton = ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/Button(lun1)";
    const string Invite = "LunHuiShiLianInviteBoard(Clone)/";
    const string Prepare = "LunHuiShiLianPrepareBoard(Clone)/";
    const string Roll = "LunHuiShiLianRollItemBoard(Clone)/";
    // The level data is downloaded (as after the patching of job 1): the trial's map can be entered.
    const string Downloaded = "i\tDownloadComplete\t1\n";

    /// <summary>
    /// "-&gt;" is the server's message and "&lt;-" the client's: the invitation (1136) arrives
    /// before the HUD button can show.
    /// </summary>
    static ClientSession OpenInvitation(string prefs)
    {
        ClientSession c = new ClientSession(prefs, new[] { "job52_lhsl.txt" });
        c.LoginToHud();
        c.WaitForServer("-> 1136 ");
        // The button takes clicks once the invitation (after the scene's load) has shown it.
        for (int i = 0; i < 50 && c.Run("click " + LunButton).Length > 0; i++)
        {
            c.Run("wait 0.2");
        }
        c.WaitFor(Invite + "m_NameLabel label=\"Aria\"");
        return c;
    }

    static ClientSession EnterTrial()
    {
        ClientSession c = OpenInvitation(Downloaded);
        Click(c, Invite + "Yes Button");
        // Accepting sends the inviter's id and name back with 1137.
        c.WaitForServer("<- 1137 int:52001 string:Aria");
        c.WaitFor("MainBroad(Clone)/M_top/Map/Label label=\"Trial of Rebirth\"");
        // The second 771 of the session is the trial's, after the login's.
        c.WaitForServerCount("<- 771 ", 2);
        return c;
    }

    static void Click(ClientSession c, string path)
    {
        Assert.Equal(string.Empty, c.Run("click " + ClientSession.Anchor + path).Trim());
    }

    [Fact]
    public void TheInvitationLeadsIntoTheTrialWhereTheTeamGetsReady()
    {
        using (ClientSession c = EnterTrial())
        {
            // Loaded in the trial, its state (1059): 0 = normal (getting ready).
            string screen = c.WaitFor(Prepare + "m_tipsLabel label=\"Start when your team is ready, or invite friends\"");
            Assert.Contains(Prepare + "PrepareObjs (inactive)", screen);
            Assert.Contains(Prepare + "m_inviteLabel label=\"Invite friends\"", screen);

            Click(c, Prepare + "Invite/Invite Button");
            // From the prepare board, 1136 with byte 1 is the client's own invitation request.
            c.WaitForServer("<- 1136 byte:1");
            c.WaitFor("label=\"Borin accepted your invitation\"");
            // Again at once: too soon.
            Click(c, Prepare + "Invite/Invite Button");
            c.WaitFor("label=\"Wait a moment before inviting again\"");
            // The refused second invite sends nothing: the count of 1136 requests stays at one.
            c.WaitForServerCount("<- 1136 ", 1);

            Click(c, Prepare + "Start/Start Button");
            c.WaitForServer("<- 1066 byte:0");
            screen = c.WaitFor(Prepare + "m_tipsLabel label=\"Ready: waiting for the others\"");
            Assert.Contains(Prepare + "Start (inactive)", screen);

            // All ready (1059: 1): the count-down; fighting (2): the board goes.
            c.WaitFor(Prepare + "m_daojishiLabel label=\"2");
            // Trimming the slash names the board itself, which the screen lists with " (inactive)"
            // once it goes.
            c.WaitFor(Prepare.TrimEnd('/') + " (inactive)");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void DropsAreRolledForOrPassedWhenTheirTimeEnds()
    {
        using (ClientSession c = EnterTrial())
        {
            // 1057: drop 1, two Furnace Embers, 20 seconds to choose.
            c.Server.Push("send 1057 int:1 int:51101 int:2 int:20");
            string screen = c.WaitFor(Roll + "Drop1/Item/m_NameLabel label=\"[FFFFFF]Furnace Ember\"");
            Assert.Contains(Roll + "Drop1/Slider/Time label=\"20\"", screen);
            Assert.Contains(Roll + "Drop2 (inactive)", screen);
            Click(c, Roll + "Drop1/Yes Button");
            // Byte 0 rolls for the drop; byte 1 passes it.
            c.WaitForServer("<- 1056 int:1 byte:0");
            c.WaitFor("label=\"hero rolled 88 for Furnace Ember\"");
            c.WaitFor("label=\"hero got Furnace Ember\"");
            c.WaitFor(Roll.TrimEnd('/') + " (inactive)");

            // Drop 2 (1057) with a second to choose: passed when it ends.
            c.WaitForServer("<- 1056 int:2 byte:1");

            // The trial is cleared (1067: 1): a notice whose button leaves.
            c.WaitFor("Popbox1Broad(Clone)/Label(noticeCenter) label=\"Trial cleared!\"");
            Click(c, "Popbox1Broad(Clone)/Button(center)");
            // Leaving through the notice's button asks for 259; the hell and the guard war leave
            // the same way.
            c.WaitForServer("<- 259 ");
            c.WaitFor("MainBroad(Clone)/M_top/Map/Label label=\"Town\"");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void WithoutTheLevelDataAcceptingAsksToDownloadIt()
    {
        using (ClientSession c = OpenInvitation(null))
        {
            Assert.Contains(Invite + "m_LevelLabel label=\"LV30\"", c.Run("show"));
            Assert.Contains(Invite + "m_InviteContentLabel label=\"You are invited to trial 1\"", c.Run("show"));
            Click(c, Invite + "Yes Button");
            // The newline ends the path: the download board itself is shown.
            c.WaitFor("DownloadGameLevelDataBoard(Clone)\n");
            Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 1137 "));

            // A refused invitation says why (1138: 4, the team is full).
            c.Server.Push("send 1138 byte:4");
            c.WaitFor("label=\"The team is full\"");
            Assert.Empty(c.Errors);
        }
    }
}
