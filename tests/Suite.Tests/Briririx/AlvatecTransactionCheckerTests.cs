/*
 * Checks that the checker accepts a response only when it answers its request. Each response must
 * repeat the request's function and reference and return or confirm the expected number of
 * registers. An exception response must name the request's function code. The array overload also
 * rejects a response list of the wrong length or a null one, unless the exception passed in
 * already marks the transaction as failed. Check wraps the single-pair overload with a new
 * StringBuilder and drops the error text.
 */
using System.Text;
using AlleLix;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using Xunit;

namespace Suite.Tests.Briririx
{
    public class AlvatecTransactionCheckerTests
    {
        private static bool Check(ModbusRequest req, ModbusResponse res)
        {
            string error;
            return AlvatecTransactionChecker.CheckTransactionRequestResponseMatch(req, res, new StringBuilder(), out error);
        }

        [Fact]
        public void ResponsesThatAnswerTheirRequestsPass()
        {
            // The requests and responses are paired by position, so the read's response is first
            // and the write's is second.
            TransactionRequestBase[] reqs =
            {
                new ModbusTransactionRequest("COM1", new MBReadHoldingRegistersReq(3, 7, 1, 0x100, 2)),
                new ModbusTransactionRequest("COM1", new MBWriteMultipleRegistersReq(3, 8, 1, new ushort[] { 1, 2, 3 }, 0x200))
            };
            TransactionResponseBase[] resps =
            {
                new ModbusTransactionResponse("COM1", new MBReadHoldingRegistersRes(3, 7, new ushort[] { 10, 20 })),
                new ModbusTransactionResponse("COM1", new MBWriteMultipleRegistersRes(3, 8, 0x200, 3))
            };
            string error;

            // CoDIAException.Success stands for a transaction that finished normally, so every
            // pair has to match.
            Assert.True(AlvatecTransactionChecker.CheckTransactionRequestResponseMatch(reqs, resps, CoDIAException.Success, out error));
        }

        [Fact]
        public void MismatchesAreFound()
        {
            // The read asks for two registers, so only a response with exactly two values passes.
            MBReadHoldingRegistersReq read = new MBReadHoldingRegistersReq(3, 7, 1, 0x100, 2);

            Assert.False(Check(read, new MBReadHoldingRegistersRes(3, 7, new ushort[] { 10 })));        // too few values
            Assert.False(Check(read, new MBReadHoldingRegistersRes(3, 9, new ushort[] { 10, 20 })));    // other reference
            Assert.False(Check(read, new MBWriteMultipleRegistersRes(3, 7, 0x100, 2)));                 // other function
            // The write sends three registers, so a confirmation of two written registers fails.
            Assert.False(Check(new MBWriteMultipleRegistersReq(3, 8, 1, new ushort[] { 1, 2, 3 }, 0x200),
                new MBWriteMultipleRegistersRes(3, 8, 0x200, 2)));                                        // fewer written
        }

        [Fact]
        public void ExceptionResponseMustNameTheRequestsFunction()
        {
            MBReadHoldingRegistersReq read = new MBReadHoldingRegistersReq(3, 7, 1, 0x100, 2);

            // An exception response passes when its function code is ReadHoldingRegisters, the
            // function of the read it answers.
            Assert.True(Check(read, new MBExceptionRes(3, 7, 4, 0, 0, MBFuncCode.ReadHoldingRegisters)));
            Assert.False(Check(read, new MBExceptionRes(3, 7, 4, 0, 0, MBFuncCode.WriteMultipleRegisters)));
        }

        [Fact]
        public void ResponseCountMustMatchRequestCount()
        {
            TransactionRequestBase[] reqs = { new ModbusTransactionRequest("COM1", new MBReadHoldingRegistersReq(3, 7, 1, 0x100, 2)) };
            string error;

            // An empty response array does not cover the one request.
            Assert.False(AlvatecTransactionChecker.CheckTransactionRequestResponseMatch(reqs, new TransactionResponseBase[0], CoDIAException.Success, out error));
            // A null response list also fails while the transaction is reported as a success.
            Assert.False(AlvatecTransactionChecker.CheckTransactionRequestResponseMatch(reqs, null, CoDIAException.Success, out error));
            // Once an exception such as a timeout is passed in, a null response list is accepted.
            Assert.True(AlvatecTransactionChecker.CheckTransactionRequestResponseMatch(reqs, null, new CoDIAException("timeout"), out error));
        }
    }
}
