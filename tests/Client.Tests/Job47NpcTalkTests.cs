using System.Collections.Generic;
using System.Linq;
using Xunit;

// Job 47: talking to NPCs. A talking NPC (type 2 in the NPC message 199) carries the NpcBaseTalk script npc_main names
// (T1ShiMei ... T54TianGong); the player reaches it through the tracker (a "talk to" goal walks there and calls the
// script's ShowUIBoard on arriving) or by tapping it in the world. Most scripts open the dialogue board
// (NPCDialogBroad): the NPC's name from npc_main, and the lines of npctalk, the quest's (task_main Talk_ID) when the
// NPC has the player's quest, else one of the ten everyday ones (200001-200010). The end of the talk tells the server
// (236).
public class Job47NpcTalkTests
{
    const string Dialog = ClientSession.Anchor + "NPCDialogBroad(Clone)/";

    static string Npc(int npc)
    {
        // A talking NPC (type 2) with the given id and an entity id a hundred times it, e.g. 47001
        // gives 4700100. Every NPC gets the same position.
        return "send 199 long:" + (npc * 100) + " int:" + npc + " byte:2 short:1 int:54272 int:54272 int:0 int:1024 int:100 int:0 int:100 int:0 byte:0";
    }

    // The exceptions whose innermost frame is in this job's classes (the windows other scripts open are other jobs').
    static string[] OwnErrors(ClientSession c)
    {
        // Read once. Each exception line is followed by its innermost frame, and only that next
        // line is checked; an exception on the last line is skipped.
        string[] log = c.Log;
        List<string> own = new List<string>();
        for (int i = 0; i < log.Length; i++)
        {
            if (log[i].StartsWith("Exception") && i + 1 < log.Length
                && new[] { "NpcTalk", "NPCDialog", "NpcBaseTalk", "ZhuizongManager", "TaskLink", "WindowTask" }.Any(n => log[i + 1].Contains(n)))
            {
                own.Add(log[i] + "\n" + log[i + 1]);
            }
        }
        return own.ToArray();
    }

    [Fact]
    public void ShimeiTalksHerQuestsLinesPageByPageAndTheEndIsReported()
    {
        using (ClientSession c = new ClientSession("job44_quests.txt"))
        {
            c.LoginToHud();
            c.Run("click " + Job45TrackerTests.Slot(c, "a0-1") + "/m_GoalPivot");
            string screen = c.WaitFor(Dialog + "buttomLabel/Label(info) label=\"    Senior, Master has been asking for you.\"");
            // The name is drawn one character per line, so the expected label joins its letters
            // with "\n".
            Assert.Contains(Dialog + "buttomLabel/Label(Title) label=\"S\\nh\\ni\\nm\\ne\\ni\"", screen);
            Assert.Contains(Dialog + "buttomLabel/Label(Task Name) label=\"[Main] Visit Shimei\"", screen);
            Assert.Contains(Dialog + "buttomLabel/ButtomLabel label=\"    I will go to him at once.\"", screen);
            // The newline ends the match, so the skip button must be active.
            Assert.Contains(Dialog + "Button(skip)\n", screen);

            c.Run("click " + Dialog + "buttomLabel/ButtomLabel");
            c.WaitFor(Dialog + "buttomLabel/Label(info) label=\"    Take this letter to him, please.\"");
            // Turning the first page sends nothing; only the click on the last page ends the talk.
            Assert.DoesNotContain("<- 236 ", string.Join("\n", c.Server.Log));
            c.Run("click " + Dialog + "buttomLabel/ButtomLabel");
            c.WaitForServer("<- 236 int:1 int:47001");
            c.WaitFor(ClientSession.Anchor + "NPCDialogBroad(Clone) (inactive)");
            Assert.Empty(c.Errors);
        }
    }

    // A tap on the NPC in the world (its model's collider, under the game's raycast) walks there and opens its talk.
    [Fact]
    public void ATapOnTheNpcWalksThereAndOpensItsTalk()
    {
        using (ClientSession c = new ClientSession())
        {
            c.LoginToHud();
            c.WaitForServer("<- 771 ");
            // the Senior Brother 2 units east and 4 north of the player (50, 50)
            c.Server.Push("send 199 long:4700201 int:47002 byte:2 short:1 int:53248 int:55296 int:0 int:1024 int:100 int:0 int:100 int:0 byte:0");
            c.WaitFor("BloodBarBoard(Clone)/Senior Brother/Name label=\"Senior Brother\"");
            c.Run(Job13MovingTests.Tap(2f, 0.25f, 4f));
            c.WaitForServer("<- 78 long:10001 string:hero int:53248 int:55296 ");
            // The title is built the same way as the vertical name above.
            c.WaitFor(Dialog + "buttomLabel/Label(Title) label=\"" + string.Join("\\n", "Senior Brother".ToCharArray()) + "\"");
            c.Run("click " + Dialog + "buttomLabel/ButtomLabel");
            c.WaitForServer("<- 236 int:0 int:47002");
            Assert.Empty(c.Errors);
        }
    }

    // Each script: the dialogue (with the NPC's name), nothing, a message, or another job's window.
    [Fact]
    public void EachNpcScriptOpensWhatItOpens()
    {
        Dictionary<int, string> talk = new Dictionary<int, string>
        {
            { 1, "Shimei" }, { 2, "Senior Brother" }, { 3, "Junior Brother" }, { 4, "Master" }, { 11, "Guanyin Avatar" },
            { 12, "Wei Zheng" }, { 13, "General" }, { 14, "Emperor Taizong" }, { 15, "Tang Sanzang" }, { 16, "Earth God" },
            { 17, "Sun Wukong" }, { 18, "Monkey King" }, { 19, "Bodhisattva" }, { 20, "Old Woman" }, { 21, "Squire Gao" },
            { 22, "Cuilan" }, { 23, "Zhu Bajie" }, { 25, "Sha Wujing" }, { 26, "White Dragon" }, { 27, "Gate General" },
            { 28, "Wukong" }, { 29, "Pigsy" }, { 31, "Baoxiang General" }, { 32, "Clerk" }, { 33, "Bajie" }, { 34, "Sanzang" },
            { 35, "Mountain God" }, { 36, "Guanyin" }, { 37, "Young Monk" }, { 38, "Great Sage" }, { 39, "Tudi" },
            { 41, "Village God" }, { 42, "Old Lady" }, { 43, "Old Gao" }, { 44, "Pine Guard" }, { 47, "Wukong Soul" },
            { 51, "Vital Sage" }, { 52, "Goddess" }, { 53, "Land God" },
        };
        Dictionary<int, string> message = new Dictionary<int, string>
        {
            { 30, "Loop tasks open at level 20" }, { 40, "等级不满40级不能双修" }, { 46, "The Buddha is deep in meditation" },
            { 48, "You have already shaken the tree today" },
        };
        // Scripts that open nothing at all.
        int[] nothing = { 10, 24, 50 };
        // Last: their windows belong to other jobs (T49's continuous-login board needs its data, message 961).
        Dictionary<int, string> window = new Dictionary<int, string>
        {
            { 45, "WishPoolBroad(Clone)" }, { 54, "GodRegionBoard(Clone)" }, { 49, "LianXuDengRuJiangLiBoard(Clone)" },
        };
        // The order fixes each round's slot index ("a" + i), and the window scripts stay last.
        int[] order = talk.Keys.Concat(message.Keys).Concat(nothing).Concat(window.Keys).ToArray();
        // 39 talks, 4 messages, 3 with nothing and 3 windows. A script dropped from the lists
        // fails here; a duplicate key already throws in the initialiser.
        Assert.Equal(49, order.Length);

        using (ClientSession c = new ClientSession())
        {
            c.LoginToHud();
            // Sent before any NPC, so the continuous-login board has its data when T49 opens it.
            c.Server.Push("send 961 byte:1 int:7 int:2 int:64001 int:3 int:64002 int:1 int:64003 int:1");
            foreach (int n in order)
            {
                // Every NPC is in the world before the first round starts.
                c.Server.Push(Npc(47000 + n));
            }
            for (int i = 0; i < order.Length; i++)
            {
                int n = order[i];
                // Each round gives the NPC a quest of its own id, so the tracker shows a slot
                // named after it at index i.
                c.Server.Push("send 416 int:" + (47000 + n) + " byte:1 byte:0");
                c.Run("click " + Job45TrackerTests.Slot(c, "a" + i + "-" + (47000 + n)) + "/m_GoalPivot");
                // Counting stops ties the wait to this round's 903 and not to an earlier one.
                c.WaitForServerCount("<- 903 ", i + 1);
                if (talk.ContainsKey(n))
                {
                    c.WaitFor(Dialog + "buttomLabel/Label(Title) label=\"" + string.Join("\\n", talk[n].ToCharArray()) + "\"");
                    c.Run("click " + Dialog + "buttomLabel/ButtomLabel");
                    c.WaitForServer("<- 236 int:0 int:" + (47000 + n));
                    c.WaitFor(ClientSession.Anchor + "NPCDialogBroad(Clone) (inactive)");
                }
                else if (message.ContainsKey(n))
                {
                    c.WaitFor(" label=\"" + message[n] + "\"");
                }
                else if (window.ContainsKey(n))
                {
                    c.WaitFor(ClientSession.Anchor + window[n] + "\n");
                }
                else
                {
                    // ShowUIBoard ran in the frame that sent the stop (903): nothing opened.
                    Assert.DoesNotContain(ClientSession.Anchor + "NPCDialogBroad(Clone)\n", c.Run("show"));
                }
                // 422 ends the round's quest. 49 is last in the order, so its quest is never
                // ended.
                if (n != 49)
                {
                    c.Server.Push("send 422 byte:0 int:" + (47000 + n));
                }
            }
            // Only errors from this job's classes count; other jobs' windows may log their own.
            Assert.Empty(OwnErrors(c));
        }
    }
}
