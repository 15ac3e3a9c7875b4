#region Using directives

using System;
using System.Runtime.Serialization;

using BrinoLin.Infrastructure.Exceptions;

#endregion

namespace BrinoLin.Infrastructure.AsynchronousExecution.Implementation {
	/// <summary>
	/// The exception that is thrown when sequence execution was cancelled.
	/// </summary>
	[Serializable]
	public sealed class SequenceCanceledException : CoDIAException {
		#region static fields

		/// <summary>
		/// This is the default message. The type is sealed, so its deserialization constructor is
		/// private and not protected.
		/// </summary>
		private const String ExceptionMessage = "Sequence execution was cancelled.";

		#endregion

		#region instance constructor

		/// <summary>Initializes a new instance of the <see cref="SequenceCanceledException"/> class.</summary>
		public SequenceCanceledException() : base(ExceptionMessage) { }

		/// <summary>Initializes a new instance of the <see cref="SequenceCanceledException"/> class.</summary>
		public SequenceCanceledException(Exception innerException) : base(ExceptionMessage, innerException) { }

		/// <summary>Initializes a new instance of the <see cref="SequenceCanceledException"/> class.</summary>
		public SequenceCanceledException(String message) : base(message) { }

		/// <summary>Initializes a new instance of the <see cref="SequenceCanceledException"/> class.</summary>
		public SequenceCanceledException(String message, Exception innerException) : base(message, innerException) { }

		/// <summary>Initializes a new instance of the <see cref="SequenceCanceledException"/> class.</summary>
		/// <remarks>This constructor is needed for deserialization when remoting.</remarks>
		private SequenceCanceledException(SerializationInfo info, StreamingContext context) : base(info, context) { }

		#endregion
	}
}
