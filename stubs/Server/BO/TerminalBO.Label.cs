namespace StubServer.BO
{
	/// <summary>TerminalBO's label printing: a label the terminal made is sent on to a LAN label printer.</summary>
	public partial class TerminalBO
	{
		/// <summary>PrintLabelFile(ip, port, label bytes): the label is sent to the printer; true when it was sent.</summary>
		public object[] PrintLabelFile(BoCall call)
		{
			PriceLabelBO.SendToPrinter(call.Str(0), call.Int(1), call.Bytes(2));
			return new object[] { true };
		}
	}
}
