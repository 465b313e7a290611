/*
 * Wraps a Unity GameObject so it can be positioned, scaled, faded, shown and parented through
 * double-typed properties. Position and scale map to the GameObject's local transform. Size, alpha
 * and visibility read the attached SpriteRenderer. Setting gameObject is a precondition for almost
 * every property, because each one goes through it.
 */
using UnityEngine;
using com.quarevex.geom;

namespace com.quarevex.display
{
    public class VGDisplayObject : VGObject
    {
        private VGDisplayObjectContainer _parent;
        protected GameObject _gameObject;
        private VGDisplayObject _mask;
        private double _mouseX;
        private double _mouseY;
        protected double _rotation;

        protected bool _transformMatrixDirty = true;
        private double _alpha = 1;

        public VGDisplayObject()
        {
            
        }

        public VGDisplayObject mask
        {
            get {return _mask;}
            set {_mask = value;}
        }

        public double mouseX
        {
            get { return _mouseX;}
            set {_mouseX = value;}
        }
        
        public double mouseY
        {
            get { return _mouseY;}
            set {_mouseY = value;}
        }

        public double rotation
        {
            get { return _rotation;}
            set {_rotation = value;}
        }

        /// <summary>
        /// The setter first reparents the Unity transform, then stores the container. The value
        /// must be non-null, since its gameObject transform is read.
        /// </summary>
        public VGDisplayObjectContainer parent
        {
            get { return _parent;}
            set 
            {
                _gameObject.transform.parent = value.gameObject.transform;
                _parent = value;
            }
        }

        /// <summary>
        /// The local position is stored as float, so precision beyond float is lost when the value
        /// is read back.
        /// </summary>
        public virtual double x
        {
            get { return _gameObject.transform.localPosition.x;}
            set
            {
                // Vector3 is a struct, so the value is copied, changed and assigned back. Changing
                // the copy alone would not move the object.
                var pos = _gameObject.transform.localPosition;
                pos.x = (float)value;
                _gameObject.transform.localPosition = pos;
            }
        }

        public virtual double y
        {
            get { return _gameObject.transform.localPosition.y;}
            set 
            {
                var pos = _gameObject.transform.localPosition;
                pos.y = (float)value;
                _gameObject.transform.localPosition = pos;
            }
        }
        
        /// <summary>
        /// Width is the sprite's bounds width times the local x scale. For example, a 2-unit sprite
        /// at scaleX 1.5 gives 3. The object needs a SpriteRenderer with a sprite assigned.
        /// </summary>
        public virtual double width
        {
            get
            {
                return _gameObject.GetComponent<SpriteRenderer>().sprite.bounds.size.x * _gameObject.transform.localScale.x;
            }
            set{}
        }
        
        public virtual double height
        {
            get
            {
                return _gameObject.GetComponent<SpriteRenderer>().sprite.bounds.size.y * _gameObject.transform.localScale.y;
            }
            set{}
        }

        public virtual double scaleX
        {
            get {return  _gameObject.transform.localScale.x;}
            set {
                var scale = _gameObject.transform.localScale;
                scale.x = (float)value;
                _gameObject.transform.localScale = scale;
            }
        }
        
        public virtual double scaleY
        {
            get { return  _gameObject.transform.localScale.y;}
            set {
                var scale = _gameObject.transform.localScale;
                scale.y = (float)value;
                _gameObject.transform.localScale = scale;
            }
        }

        /// <summary>
        /// Alpha lives in the SpriteRenderer color, not in the _alpha field. The color struct is
        /// copied, changed and written back.
        /// </summary>
        public virtual double alpha
        {
            get { return  _gameObject.GetComponent<SpriteRenderer>().color.a;}
            set
            {
                var color = _gameObject.GetComponent<SpriteRenderer>().color;
                color.a = (float)value;
                _gameObject.GetComponent<SpriteRenderer>().color = color;
             }
        }
        /// <summary>
        /// Returns null here, so callers must handle a null rectangle.
        /// </summary>
        public virtual VGRectangle getBounds( VGDisplayObject targetCoordinateSpace )
        {
            return null;
        }

        public GameObject gameObject
        {
            get {return _gameObject;}
            set {_gameObject = value;}
        }

        /// <summary>
        /// Only the renderer is toggled. The GameObject and its scripts stay active while hidden.
        /// </summary>
        public bool visible
        {
            get
            {
                var renderer = _gameObject.GetComponent<SpriteRenderer>();
                return renderer.enabled;
            }
            set
            {
                var renderer = _gameObject.GetComponent<SpriteRenderer>();
                renderer.enabled = value;
            }
        }
    }
}
