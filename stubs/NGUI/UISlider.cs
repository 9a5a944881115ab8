// Stand-in for NGUI's UISlider: a progress bar the player drags; the host sets value as the drag would.
public class UISlider : UIProgressBar
{
}
