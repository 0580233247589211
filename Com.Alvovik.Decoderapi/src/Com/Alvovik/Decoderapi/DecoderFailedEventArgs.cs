/*
 * Carries the int and string of an OnDecoderFailed callback to EventHandler subscribers, exposed
 * read-only as P0 and P1.
 */
using System;

namespace Com.Alvovik.Decoderapi {
	public class DecoderFailedEventArgs : global::System.EventArgs {

		public DecoderFailedEventArgs (int p0, string p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		int p0;
		public  int P0 {
			get { return p0; }
		}

		string p1;
		public  string P1 {
			get { return p1; }
		}
	}
}
