/*
 * Wraps the DecoderHelperResult passed to OnDecodeTwoResultCallback so the listener implementor
 * can raise it through an EventHandler, read-only as P0.
 */
using System;

namespace Com.Alvovik.Decoderapi {
	public class DecodeTwoResultCallbackEventArgs : global::System.EventArgs {

		public DecodeTwoResultCallbackEventArgs (global::Com.Alvovik.Decoderapi.DecoderHelperResult p0)
		{
			this.p0 = p0;
		}

		global::Com.Alvovik.Decoderapi.DecoderHelperResult p0;
		public  global::Com.Alvovik.Decoderapi.DecoderHelperResult P0 {
			get { return p0; }
		}
	}
}
