/*
 * Holds one symbol's layers and text-draw styles under its id, keeping both in the order they were
 * added, which is the order the parser meets them in the definition file.
 */
using System.Collections.Generic;
using System.Collections;

namespace DaliControl.Symbols {
	class Definition : IEnumerable<BaseLayer> {
		string id;
		List<BaseLayer> layers = new List<BaseLayer>();
        TextDrawParamsList _TextDrawParams = new TextDrawParamsList();

		public Definition(string id) {
			this.id = id;
		}

		public void Add(BaseLayer layer) {
			this.layers.Add(layer);
		}

        public void Add(TextDrawParam textdrawparam)
        {
            this._TextDrawParams.Add(textdrawparam);
        }

		public override string ToString() {
			return id;
		}

		public string Id {
			get {
				return id;
			}
		}

		/// <summary>
		/// Set from the prerender attribute; Manager.DoPreRender renders flagged symbols into its
		/// cache.
		/// </summary>
		bool preRender;
		public bool PreRender {
			get {
				return preRender;
			}
			set {
				preRender = value;
			}
		}

		public int Count {
			get {
				return layers.Count;
			}
		}

		/// <summary>
		/// Order matters here: TextDrawParamsList uses the first style whose expression is true.
		/// </summary>
		public TextDrawParamsList TextParams
		{
			get
			{
				return _TextDrawParams;
			}
		}

		public BaseLayer this[int index] {
			get {
				return layers[index];
			}
		}

		#region IEnumerable<BaseLayer> Members

		public IEnumerator<BaseLayer> GetEnumerator() {
			return layers.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator() {
			return layers.GetEnumerator();
		}

		#endregion
	}
}
