namespace PrireLin.Frameworks.DataObjects.Communication
{
	/// <summary>
	/// The client side of the explicit data object communication: tells the sessions how far a read
	/// or write of several data objects (named by the clientRef of its request) has come.
	/// </summary>
	public class ExplicitDataObjectCommunicationClient
	{
		public delegate void ReadWriteMultipleProgressNotification(int clientRef, int totalTransactions, int finishedTransactions);

		public event ReadWriteMultipleProgressNotification ReadMultipleProgressNotification;

		public event ReadWriteMultipleProgressNotification WriteMultipleProgressNotification;

		/// <summary>
		/// Called by the communication after each transaction of a multiple read.
		/// </summary>
		public void ReadMultipleProgress(int clientRef, int totalTransactions, int finishedTransactions)
		{
			ReadWriteMultipleProgressNotification handler = ReadMultipleProgressNotification;
			if (handler != null)
			{
				handler(clientRef, totalTransactions, finishedTransactions);
			}
		}

		/// <summary>
		/// Called by the communication after each transaction of a multiple write.
		/// </summary>
		public void WriteMultipleProgress(int clientRef, int totalTransactions, int finishedTransactions)
		{
			ReadWriteMultipleProgressNotification handler = WriteMultipleProgressNotification;
			if (handler != null)
			{
				handler(clientRef, totalTransactions, finishedTransactions);
			}
		}
	}
}
