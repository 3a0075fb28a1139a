/*
 * Plays a video clip into its own render texture, shown on a RawImage, while a static counter
 * limits how many instances hold a loaded clip at once. Update loads the clip when the object
 * comes within a screen width of view and plays it there. Off screen it pauses the clip, and it
 * unloads the clip only when the count exceeds the limit. After an error is received, that
 * instance stops all further updates.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;


public class VideoScript : MonoBehaviour {
	private static int maxActiveClips = 9;
	static int activeClips;
	RenderTexture texture;
	VideoPlayer player;

	float width;
	bool videoError;
	bool videoStopped;
	VideoClip clip;
	bool isSetup;

	// Use this for initialization
	private void Start () {
		player = GetComponent<VideoPlayer>();

		// The limit is 9 by default and drops to 4 on devices reporting under 1000 MB of memory.
		if (SystemInfo.systemMemorySize < 2000) {
			maxActiveClips = 9;
		}
		if (SystemInfo.systemMemorySize < 1000) {
			maxActiveClips = 4;
		}

		player.errorReceived += VideoErrorEvent;
		player.prepareCompleted += PrepareCompleted;
		player.loopPointReached += StartOver;
		if (clip == null) {
			return;
		}
		RawImage image = GetComponent<RawImage>();
		texture = new RenderTexture((int)clip.width, (int)clip.height, 0);
		width = clip.width;
		player.targetTexture = texture;
		image.texture = texture;
		if (activeClips < maxActiveClips) {
			SetUp();
		}
	}

	public void SetClip(VideoClip clip, VideoClip clipSD) {
		if (SystemInfo.systemMemorySize < 1000) {
			this.clip = clipSD;
		} else {
			this.clip = clip;
		}
	}

	public void SetUp() {

		if (isSetup || clip == null) {
			return;
		}

		if (player.clip == null) {
			player.clip = clip;
		}
		
		isSetup = true;
		activeClips++;
	}

	private void OnDestroy() {
		if (isSetup) {
			// Only an instance that counted itself in SetUp gives its slot back.
			activeClips--;
		}
		Destroy(texture);
	}

	void VideoErrorEvent(VideoPlayer player, string message) {
		Debug.Log("Recieved error " + message);
		videoError = true;
	}

	void StartOver(VideoPlayer player) {
		player.time = 0.0;
	}

	void PrepareCompleted(VideoPlayer player) {

	}

	// Update is called once per frame
	private void Update ()
	{
		if (videoError) {
			return;
		}

		if (player.clip == null) {
			
			if (transform.position.x + width > -Screen.width) {
				if (transform.position.x - width < Screen.width) {
					SetUp();	
				}
			}

			return;
		}

		// Counts as visible while x ± width stays within ±Screen.width; for example, width 800 and
		// Screen.width 1080 keep it playing for x from -1880 to 1880.
		if (transform.position.x + width > -Screen.width) {
			if (transform.position.x - width < Screen.width) {
				if (!player.isPlaying) {
					player.Play();	
				}
			} else {
				// we're off the right side of the screen,
				// unload the asset
				if (activeClips > maxActiveClips) {
					activeClips--;
					player.clip = null;
					isSetup = false;
					return;
				} else if (player.isPlaying) {
					player.Pause();
				}
			}

		} else {
			// we're off the left side of the screen,
			// unload the asset
			if (player.clip != null) {

				if (activeClips > maxActiveClips) {
					activeClips--;
					player.clip = null;
					isSetup = false;
				} else if (player.isPlaying) {
					player.Pause();
				}

			}

		}
	}
}
