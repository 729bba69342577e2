/*
 * Converts an exception and its inner exceptions into ExceptionInfo objects, recursing through
 * InnerException until it is null and splitting each stack trace text into one StackFrameInfo per
 * frame.
 */
using System;
using System.Collections.Generic;

using Brirobex.Inuit.Suite.Portable.Contracts.Tumivut;

namespace Brirobex.Inuit.Suite.Portable.InfoProviders
{
    internal class ExceptionInfoProvider
    {
        public static ExceptionInfo ExceptionInfo(Exception exception)
        {
            return MakeExceptionInfoHolder(exception);
        }

        private static ExceptionInfo MakeExceptionInfoHolder(Exception exception)
        {
            if (exception == null)
            {
                return null;
            }

            return new ExceptionInfo
            {
                Type = exception.GetType().FullName,
                Message = exception.Message,
                StackTrace = GenerateFromStackTraceString(exception.StackTrace, exception.Source),
                InnerException = MakeExceptionInfoHolder(exception.InnerException)
            };
        }

        private static List<StackFrameInfo> GenerateFromStackTraceString(string stackTrace, string exceptionSource)
        {
            // An exception that was never thrown has a null StackTrace, which gives a null frame
            // list.
            if (stackTrace == null)
            {
                return null;
            }

            // Splitting on both the "   at " prefix and line breaks, with empty entries dropped,
            // turns "   at A.B()\r\n   at C.D()" into "A.B()" and "C.D()".
            var lines = stackTrace.Split(new[] { "   at ", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            if (lines.Length == 0)
            {
                return null;
            }

            // Only the first frame gets the exception's Source as its Module.
            var info = new List<StackFrameInfo> { new StackFrameInfo { Method = lines[0], Module = exceptionSource } };

            for (var i = 1; i < lines.Length; i++)
            {
                info.Add(new StackFrameInfo { Method = lines[i] });
            }

            return info;
        }
    }
}
