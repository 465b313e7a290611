/*
 * Plays an emotion video from a URL into the RawImage under the mask, with its sound routed to the
 * given AudioSource. SetEmotionVideo sets the source and shows the mask. Play prepares the video,
 * fades the image in and starts playback. When the video reaches its end, the image fades out, the
 * SetCallback action runs, and the player hides itself again.
 */
namespace game.battle.emotionVideos
{
    using System.Collections;
    using DG.Tweening;
    using UnityEngine;
    using UnityEngine.UI;
    using UnityEngine.Video;

    public class EmotionVideoPlayer : MonoBehaviour
    {
        [SerializeField]
        private Image _imageMask;

        [SerializeField]
        private VideoPlayer _videoPlayer;

        [SerializeField]
        private AudioSource _audioSource;

        /// <summary>
        /// The preparation loop waits in steps of this long until the video is prepared.
        /// </summary>
        private const float PREPARATION_TIME = 0.9f;
        private const float ANIMATION_TIME = 0.4f;

        /// <summary>
        /// Invoked without a null check when a video ends, so SetCallback must be called before
        /// Play.
        /// </summary>
        private System.Action _finishEvent;

        /// <summary>
        /// Channels are given in bytes (0..255); alpha 0 against 255 gives the fade.
        /// </summary>
        private Color _hidingColor = new Color32(62, 247, 246, 0);

        /// <summary>
        /// An opaque white tint, so the RawImage shows the video texture in its own colors.
        /// </summary>
        private Color _showingColor = new Color32(255, 255, 255, 255);

        public Image ImageMask
        {
            get => _imageMask;
            set => _imageMask = value;
        }

        public void SetCallback(System.Action finishEvent)
        {
            _finishEvent = finishEvent;
        }

        private void Start()
        {
            // Subscribed once here; loopPointReached fires when playback reaches the end of the
            // clip.
            _videoPlayer.loopPointReached += CheckOver;
        }

        void CheckOver(VideoPlayer videoPlayer)
        {
            print("Video Is Over");
            var image = _imageMask.GetComponentInChildren<RawImage>();

            image.DOColor(_hidingColor, ANIMATION_TIME).OnComplete(() =>
            {
                _finishEvent();
                SetEmotionVideo(null);
            });
        }

        /// <summary>
        /// A null url keeps the previous url but hides the mask and disables this component. A
        /// non-null url sets the url and shows both.
        /// </summary>
        public void SetEmotionVideo(string url)
        {
            _videoPlayer.source = VideoSource.Url;

            if (url != null)
            {
                _videoPlayer.url = url;
            }

            _videoPlayer.audioOutputMode = VideoAudioOutputMode.AudioSource;
            _videoPlayer.SetTargetAudioSource(0, _audioSource);
            _imageMask.gameObject.SetActive(url != null);
            enabled = url != null;
        }

        public void Play()
        {
            StartCoroutine(PlayVideo());
        }

        private IEnumerator PlayVideo()
        {
            _videoPlayer.Prepare();
            WaitForSeconds waitTime = new WaitForSeconds(PREPARATION_TIME);
            var image = _imageMask.GetComponentInChildren<RawImage>();

            // Playback begins once preparation has finished, so the texture below is the video's.
            while (!_videoPlayer.isPrepared)
            {
                yield return waitTime;
            }

            // Starts from the transparent hiding color, so the tween fades the video in over
            // ANIMATION_TIME seconds.
            image.color = _hidingColor;
            image.DOColor(_showingColor, ANIMATION_TIME);
            image.texture = _videoPlayer.texture;
            _videoPlayer.Play();
            _audioSource.Play();
        }
    }
}
