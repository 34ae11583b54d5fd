/*
 * Handles a payment result. It reads an error byte and a pay id string and logs both. It then
 * removes that pay id and the value after it from the comma-separated list in PlayerPrefs under
 * CooOrderSerial_ItemID, and deletes the key when nothing remains.
 */
using UnityEngine;

public class Recv91Msg : NetMsg 
{
    int ErrorMsg;
    string payId;
    
    public Recv91Msg()
    {
        m_ID = 871;
        m_MsgLen = 0;
        m_Secret = 123; 
    }

    public override NetMsg Clone()
    { 
        return new Recv91Msg();
    }
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        DeleteUselessKey();
    }
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        ErrorMsg = NetMsg.UnFormatByte();

        payId = UnFormatString();
        UnityEngine.Debug.Log("receive  Recv91Msg ErrorMsg:  " + ErrorMsg);
        UnityEngine.Debug.Log("receive  Recv91Msg payId:  " + payId);
        NetMsg.EndUnFormat();

    }

    private void DeleteUselessKey()
    {
        if (PlayerPrefs.HasKey("CooOrderSerial_ItemID"))
        {
            string tmpString =  PlayerPrefs.GetString("CooOrderSerial_ItemID");

            // The stored list is read as pairs, a pay id followed by its partner value. The search
            // therefore steps by two and checks only even positions.
            string[] array = tmpString.Split(',');

            for (int i = 0; i < array.Length; i += 2)
            {
                if (array[i].Equals(this.payId))
                {
                    // Only the first matching pair is blanked, then the search stops.
                    array[i] = array[i + 1] = string.Empty;
                    break;
                }    
            }

            string afterDeleteString = string.Empty;
            // The rebuild skips blank entries. Example with payId a: "a,1,b,2" becomes
            // ["","","b","2"], which rebuilds to "b,2".
            for (int i = 0; i < array.Length; i++)
            {
                if (!string.IsNullOrEmpty(array[i]))
                {
                    if (i != array.Length - 1)
                    {
                        afterDeleteString += array[i] + ",";
                    }
                    else
                    {
                        afterDeleteString += array[i];
                    }
                }
            }

            // A fully emptied list removes the key rather than storing an empty string.
            if (string.IsNullOrEmpty(afterDeleteString))
            {
                PlayerPrefs.DeleteKey("CooOrderSerial_ItemID");
            }
            else
            {
                PlayerPrefs.SetString("CooOrderSerial_ItemID", afterDeleteString);
            }
        }

    }
}
