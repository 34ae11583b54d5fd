// Part of the stand-in game servers: the rules read from script files (`on ...` then the replies to send).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace GameServer
{
    // One reply line: a billing JSON object, or a game message (id and typed fields).
    public class Reply
    {
        public bool IsBilling { get; private set; }

        // A `wait SECONDS` line: the replies after it go that much later (the client is loading a map, say).
        public double WaitSeconds { get; private set; }

        // Billing: the JSON text and its _msg_id (as written, or "?" when it has none).
        public string Json { get; private set; }

        public string BillingId { get; private set; }

        // Game: the id, the fields and the encoded message.
        public short Id { get; private set; }

        public List<Field> Fields { get; private set; }

        public byte[] Message { get; private set; }

        // The reply as logged: id then fields (game) or JSON (billing).
        public string Shown
        {
            get
            {
                if (IsBilling)
                {
                    return BillingId + " " + Json;
                }
                if (Fields == null)
                {
                    return "(wait " + WaitSeconds.ToString(CultureInfo.InvariantCulture) + " s)";
                }
                List<string> parts = new List<string>();
                parts.Add(Id.ToString(CultureInfo.InvariantCulture));
                foreach (Field f in Fields)
                {
                    parts.Add(f.Text);
                }
                return string.Join(" ", parts);
            }
        }

        // Parses `billing {json}` or `send ID field...`; throws FormatException.
        public static Reply Parse(string line)
        {
            string t = line.Trim();
            Reply r = new Reply();
            double seconds;
            if (t.StartsWith("wait ", StringComparison.Ordinal) && double.TryParse(t.Substring(5), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            {
                r.WaitSeconds = seconds;
                return r;
            }
            if (t.StartsWith("billing ", StringComparison.Ordinal) || t.StartsWith("billing\t", StringComparison.Ordinal))
            {
                r.IsBilling = true;
                r.Json = t.Substring(8).Trim();
                r.BillingId = "?";
                try
                {
                    using (JsonDocument doc = JsonDocument.Parse(r.Json))
                    {
                        if (doc.RootElement.ValueKind != JsonValueKind.Object)
                        {
                            throw new FormatException("billing: not a JSON object: " + r.Json);
                        }
                        JsonElement msgId;
                        if (doc.RootElement.TryGetProperty("_msg_id", out msgId))
                        {
                            r.BillingId = msgId.ValueKind == JsonValueKind.String ? msgId.GetString() : msgId.GetRawText();
                        }
                    }
                }
                catch (JsonException e)
                {
                    throw new FormatException("billing: bad JSON: " + e.Message);
                }
                return r;
            }
            List<string> tokens = GameCodec.Tokens(t);
            if (tokens.Count < 2 || tokens[0] != "send")
            {
                throw new FormatException("expected `billing {json}` or `send ID fields...`: " + t);
            }
            int id;
            if (!int.TryParse(tokens[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out id) || id < short.MinValue || id > ushort.MaxValue)
            {
                throw new FormatException("send: not a message id: " + tokens[1]);
            }
            r.Id = unchecked((short)id);
            r.Fields = new List<Field>();
            for (int i = 2; i < tokens.Count; i++)
            {
                r.Fields.Add(GameCodec.ParseField(tokens[i]));
            }
            r.Message = GameCodec.Encode(r.Id, r.Fields);
            return r;
        }
    }

    public class Script
    {
        // A rule: the replies to a trigger whose first fields, as the log shows them, begin with the condition.
        class Rule
        {
            public string m_Condition;
            public List<Reply> m_Replies;
        }

        readonly Dictionary<string, List<Rule>> m_Rules = new Dictionary<string, List<Rule>>();

        public static string BillingTrigger(string msgId)
        {
            return "billing " + msgId;
        }

        public static string GameTrigger(int id)
        {
            return "game " + id.ToString(CultureInfo.InvariantCulture);
        }

        public static string ConnectTrigger(string kind)
        {
            return "connect " + kind;
        }

        // The replies for a trigger, or null when no rule has it; of the rules whose condition the fields meet, the one
        // with the longest condition.
        public List<Reply> Find(string trigger, string fields)
        {
            List<Rule> rules;
            if (!m_Rules.TryGetValue(trigger, out rules))
            {
                return null;
            }
            Rule best = null;
            string shown = (fields ?? string.Empty).Trim();
            foreach (Rule r in rules)
            {
                bool meets = r.m_Condition.Length == 0 || shown == r.m_Condition || shown.StartsWith(r.m_Condition + " ", StringComparison.Ordinal);
                if (meets && (best == null || r.m_Condition.Length > best.m_Condition.Length))
                {
                    best = r;
                }
            }
            return best == null ? null : best.m_Replies;
        }

        public void LoadFile(string path)
        {
            Load(File.ReadAllText(path), path);
        }

        // Reads rules; a rule replaces an earlier one for the same trigger and condition. Throws FormatException naming
        // source and line.
        public void Load(string text, string source)
        {
            string[] lines = text.Replace("\r\n", "\n").Split('\n');
            string trigger = null;
            List<Reply> replies = null;
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n].Trim();
                if (line.Length == 0 || line.StartsWith("#", StringComparison.Ordinal))
                {
                    continue;
                }
                try
                {
                    if (line.StartsWith("on ", StringComparison.Ordinal))
                    {
                        string condition;
                        trigger = ParseTrigger(line, out condition);
                        replies = new List<Reply>();
                        List<Rule> rules;
                        if (!m_Rules.TryGetValue(trigger, out rules))
                        {
                            rules = new List<Rule>();
                            m_Rules[trigger] = rules;
                        }
                        rules.RemoveAll(r => r.m_Condition == condition);
                        rules.Add(new Rule { m_Condition = condition, m_Replies = replies });
                        continue;
                    }
                    if (trigger == null)
                    {
                        throw new FormatException("a reply before any `on` line");
                    }
                    Reply r = Reply.Parse(line);
                    bool billingRule = trigger.StartsWith("billing ", StringComparison.Ordinal);
                    if (r.IsBilling != billingRule && (r.IsBilling || r.Fields != null))
                    {
                        throw new FormatException(billingRule ? "an `on billing` rule takes `billing` replies only" : "a game rule takes `send` replies only");
                    }
                    replies.Add(r);
                }
                catch (FormatException e)
                {
                    throw new FormatException(source + ":" + (n + 1) + ": " + e.Message, e);
                }
            }
        }

        static string ParseTrigger(string line, out string condition)
        {
            string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            condition = string.Empty;
            int id;
            if (w.Length == 3 && w[1] == "billing" && int.TryParse(w[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
            {
                return BillingTrigger(id.ToString(CultureInfo.InvariantCulture));
            }
            if (w.Length == 3 && w[1] == "connect" && (w[2] == "login" || w[2] == "gateway"))
            {
                return ConnectTrigger(w[2]);
            }
            if (w.Length >= 2 && int.TryParse(w[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out id) && id >= short.MinValue && id <= ushort.MaxValue)
            {
                condition = string.Join(" ", w, 2, w.Length - 2);
                return GameTrigger(id < 0 ? id + 65536 : id);
            }
            throw new FormatException("expected `on billing N`, `on N [fields]`, `on connect login` or `on connect gateway`: " + line);
        }
    }
}
