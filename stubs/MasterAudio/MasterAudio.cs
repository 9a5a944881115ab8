// Stand-in for Master Audio's MasterAudio: the game-wide mute switches for the playlists and for the sound effects.
public static class MasterAudio
{
	public static bool PlaylistsMuted;
	public static bool MixerMuted;
}
