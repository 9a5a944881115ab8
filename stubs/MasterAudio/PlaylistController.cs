// Stand-in for Master Audio's PlaylistController: plays the songs of its list one after another.
using System.Collections.Generic;
using UnityEngine;

public class PlaylistController : MonoBehaviour
{
	public List<string> songs = new List<string>();

	// The song now playing, null before the first one.
	public string currentSong { get; private set; }

	int index = -1;

	// Plays the next song of the list, going back to the first after the last.
	public void PlayNextSong()
	{
		if (songs.Count == 0) return;
		index = (index + 1) % songs.Count;
		currentSong = songs[index];
	}
}
