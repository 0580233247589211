/*
 * Gives the page that continues a marking count the current process settings: whether it works by
 * document, the document name and flags, a fixed scanning instruction, and a description chosen
 * from the document type.
 */
using DraneRex.Objects;

namespace DraneRex.MARK
{
	/// <summary>
	/// Страница продолжения подсчета при маркировке ТСД 
	/// </summary>
	public class MARKContinueModel : PROCModelContinue
	{
		private MainModel MainModel => MARKModel.MainModel;

		public string LabelText => $"При подсчете сначала сканировать (ввести вручную) код марки, затем EAN код товар.";
		public bool IsByDoc => MARKModel.ProcData.IsByDoc;
		public string NameDocProc => MARKModel.ProcData.NameDocProc;
		public bool IsCreateBeforeUIDoc => MARKModel.ProcData.IsCreateBeforeUIDoc;
		public bool IsShowDocInfo => MARKModel.ProcData.IsShowDocInfo;
		/// <summary>
		/// WE and IW give the supplier-invoice text. UI gives the pre-receipt text when
		/// IsCreateBeforeUIDoc is set and the УПД text otherwise; any other type gives the
		/// unknown-document text.
		/// </summary>
		public string DocText
		{
			get
			{
				if (MARKModel.ProcData.DocType == "WE")
				{
					return "На основании накладной поставщика";
				}
				if (MARKModel.ProcData.DocType == "IW")
				{
					return "На основании накладной поставщика";
				}
				if(MARKModel.ProcData.DocType == "UI" && IsCreateBeforeUIDoc)
				{
					return "Подсчёт до приёма УПД на приход";
				}
				if (MARKModel.ProcData.DocType == "UI")
				{
					return "На основании УПД на приход";
				}
				return "На основании неизвестного документа";
			}
		}
		public MARKModel MARKModel { get; }

		public MARKContinueModel(MARKModel model) : base(model, model.ProcData)
		{
			MARKModel = model;
		}
	}
}
