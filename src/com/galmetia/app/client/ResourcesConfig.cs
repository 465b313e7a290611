/*
 * Picks the screen set for the device and derives the image folder, suffixes and texture format
 * from it. init first sets App.screen.screenSet, from the static test override or from the shorter
 * screen side, and then builds the path fields from that set. Later, validResourceSuffixUsed can
 * recompute the suffix and compare it with the stored one.
 */
using System;
using com.galmetia.app.client.resources;
using com.galmetia.app.client.screen;
using com.galmetia.app.common;
using com.quarevex;
using com.quarevex.util;

namespace com.galmetia.app.client
{
    public class ResourcesConfig : VGObject
    {
        const String DEFAULT_RESOURCE_SUFFIX = "-m";
        public const String LOADED_RESOURCES_CODE = "lrc";
        /// <summary>
        /// A value of 0 or more forces that screen set, and in development it also drives the
        /// suffix and format; -1 turns the override off.
        /// </summary>
        public static Int32 testResourceSet = -1;

        public String currentResourceSuffix = "";
        public String resourceFolder = "";
        public const String BUILD_NUMBER_STORAGE_VARIABLE = "AS_BUILD";
        public String resourcesSubFolder = "";
        public String defaultResourceFolder = "";
        public String texturesInfoSuffix = "";

        protected Config _config;

        public ResourcesConfig(Config config)
        {
            _config = config;
        }

        public virtual void initResourcePaths()
        {
            String defaultsuffix = getDefaultImageFolderSuffix();
            currentResourceSuffix = getResourceFolderSuffix();
            // The data folder, "images" and the suffix are joined into the image folder path.
            resourceFolder = StringUtil.concatList(_config.getDataFolder(), "images", currentResourceSuffix);
            resourcesSubFolder = getUISubfolder();
            texturesInfoSuffix = getTexturesInfoSuffix();
        }

        protected Boolean isScreenSetInMainPack()
        {
            return true;
        }

        public void init()
        {
            initResourceSet();
            initResourcePaths();
        }

        void initResourceSet()
        {
            // The override skips every other check, the browser check included.
            if (testResourceSet >= 0)
            {
                App.screen.screenSet = testResourceSet;
                return;
            }
            // The shorter side is used so orientation does not matter: 320 gives EXTRA_SMALL, 600
            // gives SMALL, 720 gives MEDIUM and 1080 gives EXTRA_LARGE, since the MEDIUM bound is
            // strict while the others include their limit.
            Int32 shorterSide = VGMath.minAB(App.screenHeight, App.screenWidth);

            Int32 screenSet = ScreenSet.NONE;
            if (Config.isBrowserBuild)
            {
                screenSet = EScreenSet.WEB;
            }
            else if (shorterSide <= 320)
            {
                screenSet = EScreenSet.EXTRA_SMALL;
            }
            else if (shorterSide <= 600)
            {
                screenSet = EScreenSet.SMALL;
            }
            else if (shorterSide < 1080)
            {
                screenSet = EScreenSet.MEDIUM;
            }
            else
            {
                screenSet = EScreenSet.EXTRA_LARGE;
            }

            App.screen.screenSet = screenSet;
        }

        public virtual Boolean isNeedToDownloadResources()
        {
            return false;
        }

        public Int32 getTextureFormat()
        {
            // Development builds use TGA_BGRA unless the web set is being tested, which uses PNG.
            // Browser builds running in a browser also get PNG, and every other case gets MMD.
            if (Config.isDevelopment)
            {
                if (testResourceSet == EScreenSet.WEB)
                {
                    return TextureFormat.PNG;
                }
                return TextureFormat.TGA_BGRA;
            }
            else if (Config.isBrowserBuild && VGSystem.isInBrowser())
            {
                return TextureFormat.PNG;
            }

            return TextureFormat.MMD;
        }

        public Int32 getFontTextureFormat()
        {
            return TextureFormat.PNG;
        }

        protected String getTexturesInfoSuffix()
        {
            return getResourceFolderSuffix();
        }

        protected String getDefaultImageFolderSuffix()
        {
            if (Config.isBrowserBuild)
            {
                return "-web";
            }
            return DEFAULT_RESOURCE_SUFFIX;
        }

        public static String getResourceFolderSuffix()
        {
            // In development with no override, the suffix is "-m" whatever the screen set is.
            if (Config.isDevelopment && testResourceSet < 0)
            {
                return DEFAULT_RESOURCE_SUFFIX;
            }

            switch (App.screen.screenSet)
            {
                case EScreenSet.EXTRA_SMALL:
                    return "-xs";
                case EScreenSet.SMALL:
                    return "-s";
                case EScreenSet.MEDIUM:
                    return DEFAULT_RESOURCE_SUFFIX;
                case EScreenSet.EXTRA_LARGE:
                    return "-l";
                case EScreenSet.WEB:
                    return "-web";
                default:
                    // A screen set not listed here gives an empty suffix.
                    return "";
            }
        }

        protected String getDefaultUISubfolder()
        {
            return "ui";
        }

        public String getUISubfolder()
        {
            return "ui";
        }

        public Boolean validResourceSuffixUsed()
        {
            // False when the screen set has changed since initResourcePaths; for example, a stored
            // "-s" against a current MEDIUM set, which gives "-m".
            return getResourceFolderSuffix() == currentResourceSuffix;
        }
    }
}
