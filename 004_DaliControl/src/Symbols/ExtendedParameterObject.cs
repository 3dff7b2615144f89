/*
 * Extends DeviceState with the render values that symbol expressions can read: size flags, scale,
 * zoom, a tree-symbol flag and an error code. Equality and the hash cover these fields together
 * with the base state, so instances can serve as lookup keys. The hash is computed lazily and
 * cached; every setter and the base's OnBitChanged hook clear the cache so the next call
 * recomputes it.
 */
using System;
using DaliControl.Core.Devices;
using System.ComponentModel;

namespace DaliControl.Symbols {
	public class ExtendedParameterObject : DeviceState, IEquatable<ExtendedParameterObject> {
		/// <summary>
		/// Zoom starts at 1 while scale starts at 0, so a fresh object used without
		/// ConditionParser's size setup carries those values.
		/// </summary>
		double zoomFactor = 1;
        bool _small;
        bool _large;
        double _scale;

        bool _treeSymbol;
        int _errorCode;

        /// <summary>
        /// Null means the hash has to be recomputed.
        /// </summary>
        int? cachedHashCode = null;

        public ExtendedParameterObject() : base()
        {
            _treeSymbol = false;
            _errorCode = 0;
		}

        public ExtendedParameterObject(bool treeSymbol)
        {
            _treeSymbol = treeSymbol;
            _errorCode = 0;
        }

        /// <summary>
        /// Starts from a copy of the device state with the tree flag off, error code 0 and zoom 1.
        /// </summary>
        public ExtendedParameterObject(DeviceState deviceState) : base(deviceState)
        {
            _treeSymbol = false;
            _errorCode = 0;
        }

        public ExtendedParameterObject(DeviceState deviceState, bool treeSymbol, int errorCode) : base(deviceState)
        {
            _treeSymbol = treeSymbol;
            _errorCode = errorCode;
        }

        /// <summary>
        /// Copies the extended fields; the cached hash is not copied and is recomputed on first
        /// use.
        /// </summary>
        public ExtendedParameterObject(ExtendedParameterObject other) : base(other)
        {
            zoomFactor = other.zoomFactor;
            _small = other._small;
            _large = other._large;
            _scale = other._scale;
            _treeSymbol = other._treeSymbol;
            _errorCode = other._errorCode;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is ExtendedParameterObject))
                return false;

            return Equals((ExtendedParameterObject)obj);
        }

		/// <summary>
		/// XOR of the base hash with each extended field's hash, kept until a setter or
		/// OnBitChanged clears it.
		/// </summary>
		public override int GetHashCode() {
            if (!cachedHashCode.HasValue) {
                int hash = base.GetHashCode();

                hash ^= zoomFactor.GetHashCode();
                hash ^= _small.GetHashCode();
                hash ^= _large.GetHashCode();
                hash ^= _scale.GetHashCode();
                hash ^= _treeSymbol.GetHashCode();
                hash ^= _errorCode.GetHashCode();

                cachedHashCode = hash;
            }
            return cachedHashCode.Value;
		}

        /// <summary>
        /// Clearing the cache here lets changes reported by the base class lead to a fresh hash.
        /// </summary>
        protected override void OnBitChanged()
        {
            cachedHashCode = null;
        }

        /// <summary>
        /// Expressions can read these properties; ConditionParser sets ZoomFactor to width / 16, so
        /// 32 pixels gives 2.
        /// </summary>
        [Category("ExtendedParameterObject")]
        public double ZoomFactor {
            get {
                return zoomFactor;
            }
            set {
                zoomFactor = value;
                cachedHashCode = null;
            }
        }

        [Category("ExtendedParameterObject")]
        public bool small
        {
            get
            {
                return _small;
            }
            set
            {
                _small = value;
                cachedHashCode = null;
            }
        }

        [Category("ExtendedParameterObject")]
        public bool large {
            get
            {
                return _large;
            }
			set {
                _large = value;
                cachedHashCode = null;
            }
		}

        [Category("ExtendedParameterObject")]
        public double scale
        {
            get
            {
                return _scale;
            }
            set
            {
                _scale = value;
                cachedHashCode = null;
            }
        }

        [Category("ExtendedParameterObject")]
        public bool TreeSymbol
        {
            get
            {
                return _treeSymbol;
            }
            set
            {
                _treeSymbol = value;
                cachedHashCode = null;
            }
        }

        [Category("ExtendedParameterObject")]
        public int ErrorCode
        {
            get
            {
                return _errorCode;
            }
            set
            {
                _errorCode = value;
                cachedHashCode = null;
            }
        }

        #region IEquatable<ExtendedParameterObject> Members

        /// <summary>
        /// Compares the extended fields first and defers to the base state last; other must not be
        /// null, which Equals(object) ensures through its type test.
        /// </summary>
        public bool Equals(ExtendedParameterObject other)
        {
            if (zoomFactor != other.zoomFactor)
                return false;
            if (_small != other._small)
                return false;
            if (_large != other._large)
                return false;
            if (_scale != other._scale)
                return false;
            if (_treeSymbol != other._treeSymbol)
                return false;
            if (_errorCode != other._errorCode)
                return false;
            return base.Equals(other);
        }

        #endregion
    }
}
