/*
 * Receives announcement-board text as four strings and publishes a combined version to
 * AnouncementBoardManager.content. Content and date arrive as bracketed, quoted, comma-separated
 * lists. Execute strips brackets, quotes and newlines from both, splits each on commas and pairs
 * them by index through getSingleString.
 */
using System.Text;
using UnityEngine;

public class RecvAnnouncementMsg : NetMsg
{
    private string strContent;
    private string strDate;
    private string strCreater;
    private string strType;
   
    public RecvAnnouncementMsg()
    {
        m_ID = 1040;
        m_MsgLen = 0;
        m_Secret = 567;
    }
    public override NetMsg Clone()
    {
        return new RecvAnnouncementMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // Example: ["a","b"] becomes a,b and splits into two entries. A comma inside one entry
        // splits it as well.
        strContent = strContent.Replace("[", string.Empty);
        strContent = strContent.Replace("]", string.Empty);
        strContent = strContent.Replace("\"", string.Empty);
        strContent = strContent.Replace("\n", string.Empty);
        string[] context = strContent.Split(',');

        strDate = strDate.Replace("[", string.Empty);
        strDate = strDate.Replace("]", string.Empty);
        strDate = strDate.Replace("\"", string.Empty);
        strDate = strDate.Replace("\n", string.Empty);
        
        string[] dates = strDate.Split(',');

        AnouncementBoardManager.content = getSingleString(dates, context);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {

        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        strContent = UnFormatString();
        strDate = UnFormatString();
        strCreater = UnFormatString();
        strType = UnFormatString();

        NetMsg.EndUnFormat();
    }

    private string getSingleString(string[] dates, string[] contexts)
    {
        StringBuilder value = new StringBuilder();
        // The number of dates drives the loop, so date i is paired with content i. Each pair
        // becomes the date, a newline, the content and a blank line.
        for (int i = 0; i < dates.Length; i++)
        {
            value.Append(dates[i]);
            value.Append('\n');
            value.Append(contexts[i]);
            value.Append('\n');
            value.Append('\n');
        }
        // This runs after the stripping above, so any square brackets in the final text come from
        // < and > in the source, and ~ becomes a space.
        return value.ToString().Replace('<','[').Replace('>',']').Replace('~',' ');
        
    }
}
