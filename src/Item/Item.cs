/*
 * Builds Item objects from game data tables and writes item descriptions into UI labels. Static
 * factories route an id, by its range or by an explicit type byte, to a table reader. The reader
 * fills attribute_normal and, for equipment, attribute_equ, with the main attribute as the first
 * attrList entry. The label helpers read that first entry back. ItemFaBaoShow is a flat copy of an
 * equipment item: it converts to and from Item and can refill itself from the equipbase and
 * fabaoupgrade tables.
 */
using System;
using System.Collections;

public class Item
{

    public eITEMATTRIBUTE_NORMAL attribute_normal;
    public eITEMATTRIBUTE_EQU attribute_equ;
    /// <summary>
    /// Raw type last passed to the itemType setter. It keeps the subtype even when attribute_normal
    /// only records ITEM_EQUEU.
    /// </summary>
    public eITEMTYPE m_itemType;
    public int index;
    /// <summary>
    /// Validity text; when it is non-empty, addEquMessageToLabel appends it after the description.
    /// </summary>
    public string m_ItemUsefulDate;
    /// <summary>
    /// Four slots. ConvertToItem and ItemFaBaoShowToItem assign this array by reference, so the
    /// Item and the snapshot share one array object.
    /// </summary>
    public int[] m_ProtectPartnerID = new int[4];
    /// <summary>
    /// Four extra attribute values, which addEquMessageToLabel prints two per line.
    /// ItemFaBaoShowToItem replaces this array with the snapshot's m_otherAttValue.
    /// </summary>
    public int[] m_AffiliatedAtt = new int[4];

    public eITEMTYPE itemType
    {

        get
        {
            // Equipment keeps its real subtype in attribute_equ, so the getter reports that
            // subtype instead of the ITEM_EQUEU marker.
            if (attribute_normal.itemType == eITEMTYPE.ITEM_EQUEU)
            {
                return attribute_equ.attr_type;
            }
            else
            {
                return attribute_normal.itemType;
            }
        }
        set
        {
            // Values 8 to 12 are equipment subtypes. Setting 10, for example, stores ITEM_EQUEU in
            // attribute_normal and 10 in attribute_equ.attr_type, and the getter returns 10 again;
            // any other value is stored directly.
            if ((int)value >= 8 && (int)value <= 12)
            {
                this.attribute_normal.itemType = eITEMTYPE.ITEM_EQUEU;
                this.attribute_equ.attr_type = value;
            }
            else
            {
                this.attribute_normal.itemType = value;
            }
            m_itemType = value;
        }
    }
    void Update()
    {

    }

    
    void Start()
    {
        if (this.attribute_equ.attrList == null)
        {
            this.attribute_equ.attrList = new ArrayList();
        }
    }

    /// <summary>
    /// Maps a quality to a short key string. A quality without a case, ITEM_WHITE included, gets
    /// the default.
    /// </summary>
    public static string GetQua(eITEMQUALITY e)
    {
        switch (e)
        {
            case eITEMQUALITY.ITEM_BLUE:
                return "lan";

            case eITEMQUALITY.ITEM_GREEN:
                return "lv";

            case eITEMQUALITY.ITEM_ORANGE:
                return "cheng";
            case eITEMQUALITY.ITEM_VIOLET:
                return "zi";
            case eITEMQUALITY.ITEM_YELLOW:
                return "jin";

            case eITEMQUALITY.ITEM_RED:
                return "red";
            default:
                return "bai";
        }
    }

   /// <summary>
   /// Returns a label color tag that opens colored text, which a later "[-]" closes. Unlisted
   /// qualities fall back to the same tag as ITEM_WHITE.
   /// </summary>
   public static string GetQualityColor(eITEMQUALITY e)
   {
       string colorStr =null;
       switch(e)
       {
           case eITEMQUALITY.ITEM_WHITE:
               colorStr = "[FFFFFF]";
               break;
           case eITEMQUALITY.ITEM_BLUE:
               colorStr = "[00C8EA]";
               break;
           case eITEMQUALITY.ITEM_GREEN:
               colorStr = "[00EA00]";
               break;
           case eITEMQUALITY.ITEM_ORANGE:
               colorStr = "[C89500]";
               break;
           case eITEMQUALITY.ITEM_VIOLET:
               colorStr = "[C800EA]";
               break;
           case eITEMQUALITY.ITEM_YELLOW:
               colorStr = "[EAEA00]";
               break;
           case eITEMQUALITY.ITEM_RED:
               colorStr = "[FF0000]";
               break;
           default :
               colorStr = "[FFFFFF]";
               break;
       }
       return colorStr;
   }

   /// <summary>
   /// Appends to label.text instead of replacing it, so any text already in the label stays in
   /// front. The appended block starts with the quality color tag and is closed by "[-]" after the
   /// description.
   /// </summary>
   public static void addEquMessageToLabel(UILabel label, Item messageItem, eBroadType broadtype = eBroadType.WHERE_CARRY, bool isjson = false)
    {
       
        string colorStr= GetQualityColor(messageItem.attribute_normal.itemQuality);
        label.text += colorStr;
         // Equipment shows its main attribute from attrList[0] at the current level: baseValue
         // plus growValue times intensifyLevel. Base 100, grow 2.5 and level 4 print "+110".
         // attrList must hold at least one subAttr, as initItemFromLction provides.
         if (messageItem.attribute_normal.itemType == eITEMTYPE.ITEM_EQUEU)
         {
             label.text += GameUI.Get().GetDicText(20033) + coverArrt((arrt)((subAttr)(messageItem.attribute_equ.attrList[0])).attr_type) + "+" + (((subAttr)(messageItem.attribute_equ.attrList[0])).baseValue + ((subAttr)(messageItem.attribute_equ.attrList[0])).growValue * messageItem.attribute_equ.intensifyLevel) + "\n";
             // Prints m_AffiliatedAtt two per line, with an indent before each even index and a
             // newline after each odd one, so four values give two indented rows. Each name is
             // dictionary text 10505 plus the index.
             for (int i = 0; i < messageItem.m_AffiliatedAtt.Length; i++)
             {
                 if (i % 2 == 0)
                 {
                     label.text += "               ";
                 }
                 label.text += GameUI.Get().GetDicText(10505 + i) + "+" + messageItem.m_AffiliatedAtt[i] + "    ";
                 if (i % 2 == 1)
                 {
                     label.text +="\n";
                 }
             }
         }
         else if (messageItem.attribute_normal.itemNumber <= 719999 && messageItem.attribute_normal.itemNumber >= 710001)
         {
             // Numbers 710001 to 719999 are the ones initItemMain reads from general_main, so they
             // get their own caption here.
             label.text += GameUI.Get().GetDicText(10331) + "\n";
         }
         else
         {
             label.text += GameUI.Get().GetDicText(20033);
         }
        label.text += messageItem.attribute_normal.msg + "[-]\n";
        // The validity text is added after the "[-]" close, so it is not in the quality color.
        if (!string.IsNullOrEmpty(messageItem.m_ItemUsefulDate))
         {
             label.text += GameUI.Get().GetDicText(10332) + messageItem.m_ItemUsefulDate;
         }
    }

    /// <summary>
    /// Prints the deltas from contrastItem one per line, with the sign flipped. A baseValue of 5
    /// prints red "-5", a baseValue of -3 prints green "+3", and zero entries are skipped. A null
    /// attrList prints nothing.
    /// </summary>
    public static void addContrastMessageToLabel(UILabel label, eITEMATTRIBUTE_EQU attribute_equ)
    {
        string colorStr = "[4F8F4F]";

        if (attribute_equ.attrList != null)
        {
            for (int i = 0; i < attribute_equ.attrList.Count; i++)
            {
                if (((subAttr)(attribute_equ.attrList[i])).baseValue > 0)
                {
                    colorStr = "[FF0000]";
                    label.text += "\n" + colorStr + coverArrt((arrt)((subAttr)(attribute_equ.attrList[i])).attr_type);
                    label.text += colorStr + (((subAttr)(attribute_equ.attrList[i])).baseValue * -1).ToString();
                }
                else if (((subAttr)(attribute_equ.attrList[i])).baseValue < 0)
                {
                    colorStr = "[00FF00]";
                    label.text += "\n" + colorStr + coverArrt((arrt)((subAttr)(attribute_equ.attrList[i])).attr_type);
                    label.text += colorStr + "+" + (((subAttr)(attribute_equ.attrList[i])).baseValue * -1).ToString();
                }
            }
        }
    }
    /// <summary>
    /// Logs the hover state. For an object with no parent, it also moves the object to the world
    /// point under the mouse, found via UICamera.ScreenToWorld.
    /// </summary>
    static void OnItemHover(UnityEngine.GameObject go, bool isOver)
    {
        if (isOver)
        {
            UnityEngine.Debug.Log("Item OnItemHover isOver");
        }
        else
        {
            UnityEngine.Debug.Log("Item OnItemHover false");
        }
        if (go.transform.parent == null)
        {
            UnityEngine.Vector3 temp;
            temp = new UnityEngine.Vector3();
            UICamera.ScreenToWorld(UnityEngine.Input.mousePosition,ref temp);
            go.transform.position = temp;
        }
    }

    /// <summary>
    /// Routes by value. Ids above 10000000 are read as equipment by initItemFromLction, and the
    /// rest go to initItemMain. The single id 30101001 is first remapped to 60100, which then goes
    /// to initItemMain.
    /// </summary>
    public static Item GetItem(int id, int isAddSoul = 0)
    {
        Item t = new Item();
        if (id == 30101001)
        {
            id = 60100;
        }
        if (id > 10000000)
        {
            t = initItemFromLction(id);
        }
        else
        {
            t = initItemMain(id, isAddSoul);
        }
        return t;
    }

    //0字典/1装备/2道具/3镶嵌物
    public static Item GetItemByType(byte itemtype,int id, int isAddSoul = 0)
    {
        // Any type byte other than 1, 2 or 3, including 0, returns this blank Item with default
        // fields.
        Item t = new Item();
       
        if (itemtype == 1)
        {
            t = initItemFromLction(id);
        }
        else if (itemtype == 2)
        {
            t = initItemMain(id, isAddSoul);
            
        }
        else if (itemtype == 3)
        {
            t = initJWFromLction(id);
        }
        return t;
    }
    public static Item initBossTowerItem(int id)
    {
        // Id 0 returns a blank Item. Otherwise name, level, type and intro come from the bosstower
        // row keyed by the id as text; Convert.ToInt32 throws on a non-numeric level or type cell.
        Item t = new Item();

        if (id == 0)
        {
            return t;
        }
        string numberStr = id.ToString();
        Table table = TableManager.Get().GetTableFrom("bosstower");
        t.attribute_normal.itemNumber = id;
        t.attribute_normal.name = table.GetIniData(numberStr, "name");
        
        t.attribute_normal.level = Convert.ToInt32(table.GetIniData(numberStr, "level"));
        t.attribute_normal.itemType = (eITEMTYPE)Convert.ToInt32(table.GetIniData(numberStr, "type"));
        t.attribute_normal.msg = table.GetIniData(numberStr, "intro");
        return t;
    }
    public static Item initBagualuItem(short b)
    {
        // Only the number and name are filled, from the bagualu row; b of 0 returns a blank Item.
        Item t = new Item();

        if (b == 0)
        {
            return t;
        }
        string numberstr = b.ToString();
        Table table = TableManager.Get().GetTableFrom("bagualu");
        t.attribute_normal.itemNumber = b;
        t.attribute_normal.name = table.GetIniData(numberstr, "name");
        return t;
    }
    public static Item initItemMain(int itemNumber, int isAddSoul =0)
    {

        Item t = new Item();

        // Id 0 yields a blank Item. Both branches below key their table row by the number as text.
        if (itemNumber == 0)
        {
            return t;
        }
        string numberStr = itemNumber.ToString();
        Table table;
        // Numbers 710001 to 719999 come from general_main. The icon is looked up in the heads
        // atlas, rank becomes the quality, price is 0, and isAddSoul of 1 appends dictionary text
        // 10086 to the name.
        if (itemNumber <= 719999 && itemNumber >= 710001)
        {
            table = TableManager.Get().GetTableFrom("general_main");
            t.attribute_normal.itemNumber = itemNumber;
            t.attribute_normal.atlas = GameUI.Get().m_HeadsAtlas.name;
            string spriteName = table.GetIniData(numberStr, "icon");
            // An empty icon, a "0", or a name the atlas lacks falls back to the atlas's first
            // sprite.
            if (string.IsNullOrEmpty(spriteName) || spriteName.Equals("0") || ( GameUI.Get().m_HeadsAtlas.GetSprite(spriteName) == null))
            {
                spriteName = GameUI.Get().m_HeadsAtlas.sprites[0].name;
            }
            t.attribute_normal.spriteName = spriteName;
            t.attribute_normal.name = table.GetIniData(numberStr, "name");
            if(isAddSoul == 1)
            {
                t.attribute_normal.name += GameUI.Get().GetDicText(10086);
            }
            t.attribute_normal.itemQuality = (eITEMQUALITY)(int.Parse(table.GetIniData(numberStr, "rank")));
            // A cell of "0" means no description and becomes an empty string.
            t.attribute_normal.msg = table.GetIniData(numberStr, "des").Equals("0") ? string.Empty : table.GetIniData(numberStr, "des");
            t.attribute_normal.price = 0f;
            
        }
        else
        {
            table = TableManager.Get().GetTableFrom("item_main");
            string numberstr = itemNumber.ToString();
            t.attribute_normal.itemNumber = System.Convert.ToInt64(numberstr);
            t.attribute_normal.itemQuality = (eITEMQUALITY)Convert.ToInt32(table.GetIniData(numberStr, "quality"));
            // An iconSet of "0" selects "propitematlas". The sprite check below then looks in
            // whichever atlas was chosen.
            t.attribute_normal.atlas = table.GetIniData(numberStr, "iconSet").Equals("0") ? "propitematlas" : table.GetIniData(numberStr, "iconSet");
            string spriteName = table.GetIniData(numberStr, "iconPic");
            if ( string.IsNullOrEmpty(spriteName)||spriteName.Equals("0") || GameUI.Get().GetAtlasByName(t.attribute_normal.atlas).GetSprite(spriteName) == null)
            {
                spriteName = GameUI.Get().GetAtlasByName(t.attribute_normal.atlas).sprites[0].name;
            }
            t.attribute_normal.spriteName = spriteName;
            t.attribute_normal.level = Convert.ToInt32(table.GetIniData(numberStr, "level"));
            t.attribute_normal.name = table.GetIniData(numberStr, "name");
            t.attribute_normal.useType = Convert.ToInt32(table.GetIniData(numberStr, "type"));
            // The type column decides the category: 3, 5, 6 and 7 become ITEM_PROP, 4 becomes
            // ITEM_OTHER, and every other value becomes ITEM_TASK.
            if (t.attribute_normal.useType == 3 || t.attribute_normal.useType == 5 || t.attribute_normal.useType == 6 || t.attribute_normal.useType == 7)
            {
                t.attribute_normal.itemType = eITEMTYPE.ITEM_PROP;
            }
            else if (t.attribute_normal.useType == 4)
            {
                t.attribute_normal.itemType = eITEMTYPE.ITEM_OTHER;
            }
            else
            {
                t.attribute_normal.itemType = eITEMTYPE.ITEM_TASK;
            }
            t.attribute_normal.fenlei = Convert.ToInt32(table.GetIniData(numberStr, "class"));
            // The description starts with a newline. addEquMessageToLabel appends it straight
            // after the caption for ordinary items, so it begins on its own line.
            t.attribute_normal.msg = "\n";
            t.attribute_normal.msg += table.GetIniData(numberStr, "intro").Equals("0") ? string.Empty : table.GetIniData(numberStr, "intro");
            t.attribute_normal.price = float.Parse(table.GetIniData(numberStr, "price"));
            // Only a cell of exactly 1 allows selling or use from the bag; any other number denies
            // it.
            t.attribute_normal.canSell = Convert.ToInt32(table.GetIniData(numberStr, "cansell")) == 1 ? true : false;
            t.attribute_normal.canBagUse = Convert.ToInt32(table.GetIniData(numberStr, "canuse")) == 1 ? true : false;
        }
        
        return t;
    }

    public static Item initJWFromLction(long itemNumber)
    {
        return null;
    }
    public static Item initItemFromLction(long itemNumber, long playerGUID = 0)
    {
        // Reads the equipbase row keyed by the item number; number 0 returns a blank Item. A
        // playerGUID of 0 uses the local player; any other value looks up that object through
        // ObjManager.
        Item t = new Item();

        if (itemNumber == 0)
        {
            return t;
        }
        string numberStr = null;
        numberStr = itemNumber.ToString();
        Table table = TableManager.Get().GetTableFrom("equipbase");
        string itemNumberStr = itemNumber.ToString();
        t.attribute_normal.itemNumber = System.Convert.ToInt64(itemNumberStr);
        // An iconSet of "0" selects "equatlas", and the sprite fallback below checks that same
        // atlas.
        t.attribute_normal.atlas = table.GetIniData(numberStr, "iconSet").Equals("0")? "equatlas" : table.GetIniData(numberStr, "iconSet");
        byte gender=0;
        if (playerGUID == 0)
        {
            gender = GameMain.m_sGameMain.m_Me.GetGender();
        }
        else
        {
            ObjOther _objOther = ObjManager.Get().GetObjByGUID(playerGUID) as ObjOther;
            gender = _objOther.GetGender();
        }
        string spriteName =null;
        spriteName= table.GetIniData(numberStr, "icon");
        if(string.IsNullOrEmpty(spriteName) ||spriteName.Equals("0")|| GameUI.Get().GetAtlasByName(t.attribute_normal.atlas).GetSprite(spriteName) == null)
        {
            spriteName = GameUI.Get().GetAtlasByName(t.attribute_normal.atlas).sprites[0].name;
        }
        t.attribute_normal.spriteName = spriteName; 
        
    
        t.attribute_normal.itemQuality = (eITEMQUALITY)Convert.ToInt32(table.GetIniData(numberStr, "quality"));
        
        // The type column is offset by 7 into eITEMTYPE, so a cell of 3 gives 10.
        t.attribute_normal.itemType = (eITEMTYPE)Convert.ToInt32(table.GetIniData(numberStr, "type")) + 7;
        // This check runs before the collapse below, because after it any subtype from 8 to 12
        // reads as ITEM_EQUEU.
        if (t.attribute_normal.itemType == eITEMTYPE.ITEM_EQU_MAGICKEY)
        {
            t.attribute_normal.canSell = true;
            t.attribute_normal.msg = table.GetIniData(numberStr, "DevCode");
        }
        // Subtypes 8 to 12 are collapsed to ITEM_EQUEU. The real subtype is kept in
        // attribute_equ.attr_type below, where the itemType property reads it back.
        if ((int)t.attribute_normal.itemType <= 12 && (int)t.attribute_normal.itemType >= 8)
        {
            t.attribute_normal.itemType = eITEMTYPE.ITEM_EQUEU;
        }
        t.attribute_normal.name = table.GetIniData(numberStr, "name");
        t.attribute_normal.price = (float)Convert.ToDouble(table.GetIniData(numberStr, "price"));

       
        if (t.attribute_normal.itemType == eITEMTYPE.ITEM_EQUEU)
        {
            t.attribute_equ.appearanceMale = table.GetIniData(numberStr, "appearanceMale");
            t.attribute_equ.appearanceFemale = table.GetIniData(numberStr, "appearanceFemale");
            t.attribute_equ.jingliancastid = Convert.ToInt32(table.GetIniData(numberStr, "upItemID"));
            t.attribute_equ.jingliancastcount = Convert.ToInt32(table.GetIniData(numberStr, "upItemCost"));
            t.attribute_equ.jinglianmaxlevel = Convert.ToInt32(table.GetIniData(numberStr, "upMaxLv"));
            t.attribute_equ.profession = Convert.ToInt32(table.GetIniData(numberStr, "profession"));
            t.attribute_equ.suit = false;
            t.attribute_equ.attr_type = (eITEMTYPE)Convert.ToInt32(table.GetIniData(numberStr, "type")) + 7;

            // The main attribute becomes the first attrList entry. addEquMessageToLabel,
            // ConvertToItem and ItemFaBaoShowToItem all read or overwrite index 0.
            if (t.attribute_equ.attrList == null)
                t.attribute_equ.attrList = new ArrayList();
           
            subAttr sample = new subAttr();
            sample.attr_type = Convert.ToInt32(table.GetIniData(numberStr, "mainAttrType"));
            sample.baseValue = Convert.ToInt32(table.GetIniData(numberStr, "mainAttrValue"));
            sample.growValue = (float)Convert.ToDouble(table.GetIniData(numberStr, "mainAttrGrow"));
            t.attribute_equ.attrList.Add(sample);
            
        }
        // Equipment does not stack; every other item built here can pile.
        if (t.attribute_normal.itemType == eITEMTYPE.ITEM_EQUEU)
        {
            t.attribute_normal.canPile = false;
        }
        else
        {
            t.attribute_normal.canPile = true;
        }
        return t;
    }


    /// <summary>
    /// For each attribute of itemA, this finds the first attribute of itemB with the same
    /// attr_type. It adds an entry with itemB's baseValue minus itemA's and itemA's type, and
    /// leaves out attributes found in only one item. Attack 50 on A and 80 on B gives 30, which
    /// addContrastMessageToLabel prints as red "-30". Both items need a non-null attrList.
    /// </summary>
    public static eITEMATTRIBUTE_EQU contrastItem(Item itemA = null,Item itemB = null)
    {
        eITEMATTRIBUTE_EQU mesEqu;
        mesEqu = new eITEMATTRIBUTE_EQU();
        mesEqu.attrList = new ArrayList();
        subAttr attriDlt;
        attriDlt = new subAttr();
        for (int j = 0; j < itemA.attribute_equ.attrList.Count; j++)
        {
            for (int i = 0; i < itemB.attribute_equ.attrList.Count; i++)
            {
                if (((subAttr)(itemA.attribute_equ.attrList[j])).attr_type == ((subAttr)(itemB.attribute_equ.attrList[i])).attr_type)
                {
                    attriDlt.baseValue = ((subAttr)(itemB.attribute_equ.attrList[i])).baseValue - ((subAttr)(itemA.attribute_equ.attrList[j])).baseValue;
                    attriDlt.attr_type = ((subAttr)(itemA.attribute_equ.attrList[j])).attr_type;
                    mesEqu.attrList.Add(attriDlt);
                    break;
                }
            }
           
        }
        
        return mesEqu;
    }

    /// <summary>
    /// Names come from the dictionary text table; an attribute without a case yields "NA".
    /// </summary>
    public static string  coverArrt(arrt a)
    {
        switch (a)
        {
            case arrt.BP_HP:
                return GameUI.Get().GetDicText(10277);

            case arrt.BP_ATTACK:
                return GameUI.Get().GetDicText(10278);
            case arrt.BP_ANGER:
                return GameUI.Get().GetDicText(10280);
            case arrt.BP_DEFENSE:
                return GameUI.Get().GetDicText(10279);
            default:
                return "NA";
        }
    }

    /// <summary>
    /// These display names are fixed strings, not dictionary lookups; any other value yields "NA".
    /// </summary>
    public static string coverJWArrt(jewelrArrt a)
    {
        switch (a)
        {
            case jewelrArrt.baoji:
                return "暴击";

            case jewelrArrt.chaizhao:
                return "拆招";

            case jewelrArrt.fali:
                return "法力";

            case jewelrArrt.gedang:
                return "格挡";

            case jewelrArrt.miaosha:
                return "秒杀";

            case jewelrArrt.pofang:
                return "破防";

            case jewelrArrt.shengming:
                return "生命";

            case jewelrArrt.zhaojia:
                return "招架";

            case jewelrArrt.shanghai:
                return "伤害率";
            case jewelrArrt.shoushanghai:
                return "受伤害率";
            default:
                return "NA";
        }
    }

    /// <summary>
    /// Only these three categories have names; every other type, ITEM_OTHER included, yields "NA".
    /// </summary>
    public static string coverItemType(eITEMTYPE e)
    {
        switch (e)
        {
            case eITEMTYPE.ITEM_EQUEU:
                return "装备";

            case eITEMTYPE.ITEM_PROP:
                return "道具";

            case eITEMTYPE.ITEM_TASK:
                return "任务物品";

            default:
                return "NA";
        }
    }

    public static string coverMainArtt()
    {
        return "0";
    }

    public static void UseItem(int itemid)
    {
    }
}

/// <summary>
/// Flat snapshot of one equipment item. It holds the main attribute as separate fields instead of a
/// subAttr list.
/// </summary>
public class ItemFaBaoShow
{
    public long m_guid;
    public long m_itemNumber;
    public int m_level;
    public int m_LuckValue;
    public string m_name;
    public string m_atlas;
    public string m_spriteName;
    public float m_baseValue;
    public float m_growValue;
    public int m_attr_type;

    public int m_num;
    public int m_quality;

    /// <summary>
    /// Filled by Init and InitToEqs from the fabaoupgrade row keyed by quality.
    /// </summary>
    public int m_maxLuckValue;
    public int m_isNew;

    public int[] m_ProtectPartnerID = new int[4];
    public short[] m_ProtectPartnerType = new short[4];
    public float[] m_ProtectPartnerValue = new float[4];
    /// <summary>
    /// Becomes the Item's m_AffiliatedAtt in ItemFaBaoShowToItem. ConvertToItem and EqsEqualItem do
    /// not set it.
    /// </summary>
    public int[] m_otherAttValue = new int[4];
    public int m_isEqs = 0;

    // 把 表的数据填进去
    public static ItemFaBaoShow Init(ItemFaBaoShow i)
    {
        // Fills the passed instance in place from the equipbase row keyed by m_itemNumber, which
        // must be set first. Unlike initItemFromLction, the icon has no fallback for "0" or
        // missing sprites. fabaoupgrade is read second because its row key is the quality loaded
        // just before.
        Table table = TableManager.Get().GetTableFrom("equipbase");
        string itemNumberStr = i.m_itemNumber.ToString();
        i.m_atlas =  table.GetIniData(itemNumberStr, "iconSet").Equals("0") ? "equatlas" : table.GetIniData(itemNumberStr, "iconSet");
        i.m_spriteName = table.GetIniData(itemNumberStr, "icon");
        i.m_name = table.GetIniData(itemNumberStr, "name");
        i.m_attr_type = System.Convert.ToInt32(table.GetIniData(itemNumberStr, "mainAttrType"));
        // The cell is parsed as an integer before going into the float field, so it must hold a
        // whole number.
        i.m_baseValue = System.Convert.ToInt32(table.GetIniData(itemNumberStr, "mainAttrValue"));
        i.m_growValue = (float)System.Convert.ToDouble(table.GetIniData(itemNumberStr, "mainAttrGrow"));
        i.m_quality = System.Convert.ToInt32(table.GetIniData(itemNumberStr, "quality"));
        table = TableManager.Get().GetTableFrom("fabaoupgrade");
        i.m_maxLuckValue = System.Convert.ToInt32(table.GetIniData(i.m_quality.ToString(), "maxZhufu"));
        return i;
    }

    // 把 物品的数据填进去, i 源数据
    public static ItemFaBaoShow ConvertToItem(Item i)
    {
        // Copies only the first attrList entry; with a null attrList, the main attribute fields
        // stay 0. m_ProtectPartnerID becomes the same array object as the Item's, so a change
        // through either one shows in both.
        ItemFaBaoShow t = new ItemFaBaoShow();
        t.m_guid = i.attribute_normal.guid;
        t.m_itemNumber = i.attribute_normal.itemNumber;
        t.m_spriteName = i.attribute_normal.spriteName;
        t.m_ProtectPartnerID = i.m_ProtectPartnerID;
        t.m_level = i.attribute_equ.intensifyLevel;
        t.m_name = i.attribute_normal.name;
        t.m_atlas = i.attribute_normal.atlas;
        t.m_spriteName = i.attribute_normal.spriteName;
        if (i.attribute_equ.attrList != null)
        {
            
            t.m_baseValue = ((subAttr)((System.Collections.ArrayList)i.attribute_equ.attrList)[0]).baseValue;
            t.m_growValue = ((subAttr)((System.Collections.ArrayList)i.attribute_equ.attrList)[0]).growValue;
            t.m_attr_type = ((subAttr)((System.Collections.ArrayList)i.attribute_equ.attrList)[0]).attr_type;
        }
        t.m_num = i.attribute_normal.count;
        t.m_quality = (int)i.attribute_normal.itemQuality;
        return t;
    }

    public static Item ItemFaBaoShowToItem(ItemFaBaoShow src)
    {
        Item t = new Item();
        // GetItem rebuilds the item from the tables using m_itemNumber cast to int. The fields set
        // below then overwrite the table values with the snapshot's.
        t = Item.GetItem((int)src.m_itemNumber);
        t.attribute_normal.guid = src.m_guid;
        t.attribute_normal.itemNumber = src.m_itemNumber;
        t.attribute_normal.spriteName = src.m_spriteName;
        t.m_ProtectPartnerID = src.m_ProtectPartnerID;
        t.attribute_equ.intensifyLevel = src.m_level;
        t.attribute_normal.name = src.m_name;
        t.attribute_normal.atlas = src.m_atlas;
        t.attribute_normal.spriteName = src.m_spriteName;
        subAttr temp;
        temp = new subAttr();
        temp.baseValue = src.m_baseValue;
        temp.growValue = src.m_growValue;
        temp.attr_type = src.m_attr_type;
        // Replaces index 0 rather than adding, so attrList must already hold an entry, as
        // equipment from initItemFromLction does.
        t.attribute_equ.attrList[0] = temp;
        t.attribute_normal.count = src.m_num;
        t.attribute_normal.itemQuality = (eITEMQUALITY)src.m_quality;
        // The Item takes the snapshot's array object itself, not a copy of its values.
        t.m_AffiliatedAtt = src.m_otherAttValue;
        return t;
    }

    /// <summary>
    /// Does the same copy as ConvertToItem, but into this instance. It leaves m_ProtectPartnerID
    /// and m_otherAttValue unchanged.
    /// </summary>
    public void EqsEqualItem(Item i)
    {
        m_guid = i.attribute_normal.guid;
        m_itemNumber = i.attribute_normal.itemNumber;
        m_spriteName = i.attribute_normal.spriteName;
        m_level = i.attribute_equ.intensifyLevel;
        m_name = i.attribute_normal.name;
        m_atlas = i.attribute_normal.atlas;
        m_spriteName = i.attribute_normal.spriteName;
        if (i.attribute_equ.attrList != null)
        {

            m_baseValue = ((subAttr)((System.Collections.ArrayList)i.attribute_equ.attrList)[0]).baseValue;
            m_growValue = ((subAttr)((System.Collections.ArrayList)i.attribute_equ.attrList)[0]).growValue;
            m_attr_type = ((subAttr)((System.Collections.ArrayList)i.attribute_equ.attrList)[0]).attr_type;
        }
        m_num = i.attribute_normal.count;
        m_quality = (int)i.attribute_normal.itemQuality;

    }

    /// <summary>
    /// Instance form of Init. It refills the table-driven fields from m_itemNumber, then reads
    /// fabaoupgrade by the new quality, so m_itemNumber must be set before the call.
    /// </summary>
    public void InitToEqs()
    {


        Table table = TableManager.Get().GetTableFrom("equipbase");
        string itemNumberStr = m_itemNumber.ToString();
        m_atlas = table.GetIniData(itemNumberStr, "iconSet").Equals("0") ? "equatlas" : table.GetIniData(itemNumberStr, "iconSet");
        m_spriteName = table.GetIniData(itemNumberStr, "icon");
        m_name = table.GetIniData(itemNumberStr, "name");
        m_attr_type = System.Convert.ToInt32(table.GetIniData(itemNumberStr, "mainAttrType"));
        m_baseValue = System.Convert.ToInt32(table.GetIniData(itemNumberStr, "mainAttrValue"));
        m_growValue = (float)System.Convert.ToDouble(table.GetIniData(itemNumberStr, "mainAttrGrow"));
        m_quality = System.Convert.ToInt32(table.GetIniData(itemNumberStr, "quality"));
        table = TableManager.Get().GetTableFrom("fabaoupgrade");
        m_maxLuckValue = System.Convert.ToInt32(table.GetIniData(m_quality.ToString(), "maxZhufu"));
    }
}
