// ESound 的播放方式
public enum AUDIO_PLAY_TYPE
{
	ONCE = 0,
}
