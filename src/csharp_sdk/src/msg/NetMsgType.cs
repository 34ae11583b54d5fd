// BagItemMsg keeps a static of this type and nothing reads it.
public enum NetMsgType
{
}
