/*
 * A named bundle of resource ids grouped by type key in a multimap from string to int lists.
 * Textures use the empty key and the other types use one-letter keys. A segment can be merged into
 * another, subtracted from another and cloned, and it reports completion to an ILoadSegments
 * parent.
 */
using System;
using UnityEngine;
using com.quarevex;
using com.galmetia.app.common;
using com.galmetia.utils.maps;

namespace com.galmetia.app.client.resources.segments
{
    public class ResourceSegment :VGObject
    {
        public const String TEXTURE = "";
        public const String SOUND = "s";
        public const String ANIMATION_SKELETON = "k";
        public const String ANIMATION_ATLAS = "a";

        String _name;
        ILoadSegments _parent;
        MultiMapStringInt _data = new MultiMapStringInt();

        public ResourceSegment(String name)
        {
            _name = name;
        }

        public void De()
        {
        }

        public MultiMapStringInt data {
            get {
                return _data;
            }
        }

        public ILoadSegments parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public void appendResources(ResourceSegment segment)
        {
            // A null segment leaves the data unchanged, both here and in removeResources.
            if (segment == null) return;

            _data.mergeAdd(segment.data);
        }

        public void removeResources(ResourceSegment segment)
        {
            if (segment == null) return;
            _data.mergeRemove(segment.data);
        }

        public void onLoaded()
        {
            if (_parent != null)
            {
                _parent.onSegmentsLoaded();
                // The parent is cleared after it is notified, so further onLoaded calls do nothing
                // until a new parent is assigned.
                _parent = null;
            }
        }

        public ResourceSegment clone()
        {
            ResourceSegment clone = new ResourceSegment(_name);
            
            // The copy is built by merging into a fresh map; the parent is not carried over.
            clone.data.mergeAdd(data);
            return clone;
        }

        public VGVector<Int32> getByType(String type)
        {
            // A missing type first gets an empty list stored under its key, so after this call the
            // key exists even if nothing was added to it.
            if (!_data.hasKey(type))
                _data.setValues(type, new VGVector<Int32>());

            return _data.getByKey(type);
        }

        public Boolean isEmpty()
        {
            // A segment counts as empty when it has no keys or every list has length 0, so the
            // empty lists made by getByType do not count as content.
            foreach (String key in _data.keys)
            {
                if (_data.getByKey(key).Length != 0)
                    return false;
            }

            return true;
        }

        public String getName()
        {
            return _name;
        }

        public VGVector<Int32> getTextures()
        {
            return getByType(TEXTURE);
        }

        public VGVector<Int32> getSounds()
        {
            return getByType(SOUND);
        }

        public VGVector<Int32> getSpineAnimationsAtlases()
        {
            return getByType(ANIMATION_ATLAS);
        }

        public VGVector<Int32> getSpineAnimationsSkeletons()
        {
            return getByType(ANIMATION_SKELETON);
        }

        public void setName(String value)
        {
            _name = value;
        }
    }
}
