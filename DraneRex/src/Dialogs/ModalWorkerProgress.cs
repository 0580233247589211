namespace DraneRex.Dialogs
{
	/// <summary>
	/// Ход фоновой работы для окна ModalWorker: текущая операция и её шаг из MaxValue.
	/// </summary>
	public class ModalWorkerProgress
	{
		public ModalWorkerProgress(string operation)
		{
			Operation = operation;
		}

		public string Operation { get; set; }

		public int CurValue { get; set; }

		public int MaxValue { get; set; }
	}
}
