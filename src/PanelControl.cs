/*
 * Shows and hides a panel by activating its GameObject and telling each listed element to show or
 * hide. The fly sound plays on each change.
 */
using UnityEngine;

public class PanelControl : MonoBehaviour
{

    public AudioClip flySound;
    public UIElementControl[] elements;
    private bool _showed = false;


    /// <summary>
    /// Reading this resyncs the cached flag with the GameObject's active state, which Show and Hide
    /// then check.
    /// </summary>
    public bool Showed
    {
        get
        {
            _showed = gameObject.activeSelf;
            return _showed;
                }
    }


    public void Show()
    {
        if (!_showed)
        {
            // Perform some initializtion 
            if (!gameObject.activeSelf)
            { 
                gameObject.SetActive(true);  }

            foreach (UIElementControl element in elements)
            {
                element.Show();
            }
            _showed = true;
            PlaySound();
                }
       
    }



    /// <summary>
    /// Only the elements are hidden; the GameObject stays active.
    /// </summary>
    public void Hide()
    {
        if (_showed)
        {
            foreach (UIElementControl element in elements)
            {
                element.Hide();
            }
            _showed = false;
            PlaySound();
        }
    }

    /// <summary>
    /// Adds an AudioSource on first use, then restarts the clip so quick toggles replay it from the
    /// start.
    /// </summary>
    private void PlaySound()
    {
        if (!audio)
        { 
            gameObject.AddComponent<AudioSource>(); }

        audio.clip = flySound;
        if (audio.isPlaying) { audio.Stop(); }
        audio.Play();

    }

}
