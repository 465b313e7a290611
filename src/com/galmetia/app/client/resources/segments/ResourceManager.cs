/*
 * Segment-loading interface whose full load and unload forms have empty bodies. Resources always
 * report as loaded, progress is 100 and tick returns true, so a caller polling them finishes at
 * once. Its working part is the VGSoundManager it owns, which MediaPlayer uses to look up clips by
 * id. The shorter overloads fill in default preloader flags and forward to the full forms.
 */
using System;
using com.galmetia.app.client.resources;
using com.quarevex;
using com.galmetia.utils.maps;

namespace com.galmetia.app.client.resources.segments
{
    public class ResourceManager 
    {
        VGSoundManager _soundManager;

        public Boolean resourcesLoaded 
        {
            // The getter is always true, and the setter ignores the value it is given.
            get { return true;}
            set {}
        }

        public String state 
        {
            get { return String.Empty;}
        }

        public VGSoundManager SoundManager 
        {
            get { return _soundManager;}
            set { _soundManager = value;}
        }

        public ResourceManager()
        {
            // Created in the constructor, so SoundManager is set from the start; MediaPlayer
            // reaches it through App.resourceManager.
            SoundManager = new VGSoundManager();
        }

        public Boolean tick()
        {
            return true;
        }

        void onSegmentsLoaded() 
        { }

        double getPercentComplete() 
        {
            return 100;
        }

        public void loadResourceSegment(ResourceSegment segment, ILoadSegments parent, Boolean showPreloader, Boolean hidePreloader) 
        {
        }

        public void loadResourceSegment(ResourceSegment segment, ILoadSegments parent) 
        {
            // Ordinary segment loads default to showing and hiding the preloader (true, true).
            loadResourceSegment(segment, parent, true, true);
        }

        public void loadResourceSegment(ResourceSegment segment, ILoadSegments parent, Boolean showPreloader) 
        {
            loadResourceSegment(segment, parent, showPreloader, true);
        }

        public void loadSegment(String name, ILoadSegments parent, Boolean showPreloader, Boolean hidePreloader) 
        {}

        public void loadSegment(String name, ILoadSegments parent) 
        {
            loadSegment(name, parent, true, true);
        }

        public void loadSegment(String name, ILoadSegments parent, Boolean showPreloader) 
        {
            loadSegment(name, parent, showPreloader, true);
        }

        public void loadSegments(VGVector<String> names, ILoadSegments parent, Boolean showPreloader, Boolean hidePreloader) 
        {
        }

        public void loadSegments(VGVector<String> names, ILoadSegments parent) 
        {
            loadSegments(names, parent, true, true);
        }

        public void loadSegments(VGVector<String> names, ILoadSegments parent, Boolean showPreloader) 
        {
            loadSegments(names, parent, showPreloader, true);
        }

        void clearUnusedResources(ResourceSegment segment) 
        {}

        public void unloadResourceSegment(ResourceSegment segment, Boolean removeFromCurrentSegment) 
        {
        }

        public void unloadResourceSegment(ResourceSegment segment) 
        {
            unloadResourceSegment(segment, true);
        }

        public void unloadSegment(String name) 
        {
        }

        public void unloadSegments(VGVector<String> segments) 
        {
            // Segments are unloaded one at a time, in list order, through unloadSegment.
            foreach (String name in segments)
            {
                unloadSegment(name);
            }
        }

        public void loadAdditionalSegments(VGVector<String> names, ILoadSegments parent, Boolean showPreloader, Boolean hidePreloader) 
        {
        }

        public void loadAdditionalSegments(VGVector<String> names, ILoadSegments parent) 
        {
            // Additional segments default to no preloader (false, false), unlike loadSegment; the
            // three-argument form still passes false for hiding it.
            loadAdditionalSegments(names, parent, false, false);
        }

        public void loadAdditionalSegments(VGVector<String> names, ILoadSegments parent, Boolean showPreloader) 
        {
            loadAdditionalSegments(names, parent, showPreloader, false);
        }

        public void loadAdditionalSegment(String name, ILoadSegments parent, Boolean showPreloader, Boolean hidePreloader) 
        {
        }

        public void loadAdditionalSegment(String name, ILoadSegments parent) 
        {
            loadAdditionalSegment(name, parent, false, false);
        }

        public void loadAdditionalSegment(String name, ILoadSegments parent, Boolean showPreloader) 
        {
            loadAdditionalSegment(name, parent, showPreloader, false);
        }

        public void addLoaderManager(ILoadManager manager) 
        {
        }

        void initLoadersOrder() 
        {
        }
    }
}
