namespace BrinoLin.Infrastructure.AsynchronousExecution
{
	#region using Statements

	using System;
	using System.Globalization;
	using Exceptions;
	using Infrastructure.DesignByContract;

	#endregion

	///<summary>
	/// Base class for service responses.
	///</summary>
	///<remarks>
	/// Forces response to have a request identifier, and a result code.
	///</remarks>
	public class AsyncResult
	{
		#region readonly fields passed from constructor

		///<summary>
		/// Holds the response code of the respective request.
		///</summary>
		///<remarks>
		/// In case of exeptions not implementing <code>CoDIA.Infrastructure.Exceptions.CoDIAExceptions</code>,
		/// the exception will not be serializable. All exception with a serializable base exception, will cause
		/// a <code>System.Runtime.Serialization.SerializationException</code> at the client side. Therefore
		/// direct usage of base exceptions should be avoided (outside a service context) and will cause errors 
		/// at the calling side.
		///</remarks>
		///<link><code>CoDIA.Infrastructure.Exceptions.CoDIAException.Success</code></link>
		public readonly CoDIAException ResponseCode;

		#endregion

		#region public fields

		/// <summary>
		/// The request's identifier is echoed back, so an asynchronous response can be matched to
		/// its request.
		/// </summary>
		public readonly int RequestIdentifier;

		#endregion

		#region private fields

		/// <summary>
		/// Never null; a null array is replaced by an empty one.
		/// </summary>
		private readonly object[] _ResponseData;

		#endregion

		#region Constructors and Destructor

		/// <summary>
		/// Constructor
		/// </summary>
		public AsyncResult(int requestIdentifier) : this(requestIdentifier, null, null)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="result">
		/// The result out of this request. This could be
		/// an exception or the response. Be sure to lock
		/// the object till the response is issued, in order
		/// to disable modification of the exception or response.
		/// </param>
		/// <param name="requestIdentifier">
		/// The unique request identifier used to detect corresponding requests, too.
		/// </param>
		/// <param name="responseData">
		/// The response values of this request. Cloning is done by responsible instance.
		/// </param>
		public AsyncResult(int requestIdentifier, CoDIAException result, params object[] responseData)
		{
			// Success has to be set, because e.g. the Property access services depend
			// on checking the result code. If they get an empty instance of this class
			// they may end up in a "access to empty obhect" error.
			if (null == result)
			{
				result = CoDIAException.Success;
			}
			ResponseCode = result;
			// AsyncResult(id) passes a literal null, which binds to the array itself, so this
			// replacement applies there.
			_ResponseData = responseData ?? new object[0];
			RequestIdentifier = requestIdentifier;
		}

		#endregion

		/// <summary>
		/// Returns the response values.
		/// </summary>
		public object[] ResponseParameters
		{
			get
			{
				// The internal array is returned, so callers can change its elements.
				return _ResponseData;
			}
		}

		///<summary>
		/// Returns the response value of the request for all request/response functions receiving only one
		/// value. This function makes sure that the calling program not fails if the called methods returns
		/// no value at all.
		///</summary>
		///<remarks>
		/// This function must not be used if the according function has response parameters, because it is not 
		/// clear, which parameter should be returned. Use <code>GetParameter()</code> in order to obtain all 
		/// response parameters.
		///</remarks>
		protected object ResponseParameter
		{
			get
			{
				object result = null;
				// An empty response yields null, which the conversions turn into 0, false and an
				// empty string.
				if (_ResponseData.Length > 0)
				{
					result = _ResponseData[0];
				}

				return result;
			}
		}

		///<summary>
		/// Checks whether response code shows success.
		///</summary>
		///<remarks>
		/// Calling this function equals to checking response code against <code>CoDIA.Infrastructure.Exceptions.CoDIAException.Success</code>.
		/// <seealso cref="CoDIAException.Success"/>
		///</remarks>
		///<returns>
		/// Returns true if the result code indecats success, false otherwise.
		///</returns>
		public bool IsSuccessful()
		{
			return ResponseCode.IsSuccess();
		}

		///<summary>
		/// Converts the response parameter to an integer number.
		///</summary>
		///<returns>
		/// Returns the number converted from the response code saved in <code>GetParameter()</code>.
		///</returns>
		///<remarks>
		/// This function is only useable if exactly the requested service does return an integer
		/// value. This means e.g. <code>DataAccessService.WriteDataObjectAsync()</code> could not
		/// be used with this function because instance of <code>WriteResponseData</code> is returned.
		/// <code>DataAccessService.ReadDataObjectAsync()</code> returnts one value describing the
		/// data object, therefore <code>ToInt32()</code> could be used e.g. with all <code>Get*()</code>
		/// functions with implies reading.
		///</remarks>
		public int ToInt32()
		{
			// A null parameter gives 0, while a value that cannot be converted throws
			// InvalidCastException or FormatException.
			return Convert.ToInt32(ResponseParameter, CultureInfo.InvariantCulture);
		}

		///<summary>
		/// Returns the response parameter unconverted.
		///</summary>
		///<returns>
		/// Returns the first response parameter or null if there is none.
		///</returns>
		public object ToObject()
		{
			return ResponseParameter;
		}

		/// <summary>
		/// Converts the response parameter to a bool.
		///</summary>
		///<returns>
		/// Returns the boolean converted from the first response parameter.
		///</returns>
		///<remarks>
		/// This function is only useable if exactly the requested service does return boolean
		///type value.
		///</remarks>
		public bool ToBoolean()
		{
			// A null parameter gives false instead of failing.
			return Convert.ToBoolean(ResponseParameter, CultureInfo.InvariantCulture);
		}

		///<summary>
		/// Conversion of response parameter to string.
		///</summary>
		///<remarks>
		/// Maybe this function is very useful in all cases where the response equals to its type,
		/// but normally the calling conter will make use of its own protocol specific implemetation.
		///</remarks>
		public override string ToString()
		{
			// A null parameter gives an empty string.
			return Convert.ToString(ResponseParameter, CultureInfo.InvariantCulture);
		}

		public void AssertResponseParameters(int expectedCount)
		{
			// The count must match exactly: expecting 1 when two parameters are present also
			// fails.
			if (expectedCount != _ResponseData.Length)
			{
				DbC.Fail(this, "amount of ResponseData inconsistent: expected: " + expectedCount + " present: " + _ResponseData.Length);
			}
		}
	}
}
