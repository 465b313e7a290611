/*
 * Holds the device layout that UIComponents read, and the ratios of the current screen to a base
 * resolution. When auto-detect is on, Awake replaces the serialized layout with the detected one,
 * which is Other in every case. Start marks the object to survive scene loads.
 */
using System;
using UnityEngine;

namespace game.UI.UIComponents
{
    [Serializable]
    public class DeviceLayoutConditions
    {
        public UIDeviceLayout Layout;
        public String Pattern;
    }

    public class UIComponentsManager : MonoBehaviour
    {
        [SerializeField] private int _baseWidth;
        [SerializeField] private int _baseHeight;
        [SerializeField] private UIDeviceLayout _layout;

        [SerializeField] private Boolean _autoDetect;

        [SerializeField] private DeviceLayoutConditions[] _conditions;
        public UIDeviceLayout Layout
        {
            get { return _layout; }
        }

        public float Ratio
        {
            get
            {
                // Takes the larger of the two ratios. For example, a base of 1280x720 on a
                // 1920x1200 screen gives RatioW 1.5 and RatioH about 1.67, so Ratio is about 1.67.
                // A base dimension of 0 makes float division give infinity.
                if (RatioW > RatioH)
                {
                    return RatioW;
                }
                else
                {
                    return RatioH;
                }
            }
        }

        public float RatioW
        {
            get { return (float)Screen.width / _baseWidth; }
        }

        public float RatioH
        {
            get { return (float)Screen.height / _baseHeight; }
        }

        void Awake()
        {
            if (_autoDetect)
            {
                _layout = AutoDetectDevice();
            }
        }

        private UIDeviceLayout AutoDetectDevice()
        {
            return UIDeviceLayout.Other;
        }

        void Start()
        {
            DontDestroyOnLoad(gameObject);
            Debug.Log("Layout " + _layout);
        }
    }
}
