/*
 * Wraps a result code, a message and an ErrorInfo array in an exception: the constructor keeps the
 * code and raw message, maps each ErrorInfo through ExpandIds into Errors, and hands Append's text
 * to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BraraRio.TomTomService
{
    public partial class TomTomServiceException : Exception
    { 
        public TomTomServiceException(int resultCode, string resultMessage, TomTomTripService.ErrorInfo[] errors): base(Append(resultMessage, errors))
        {
            this.ResultCode = resultCode;
            this.ResultMessage = resultMessage;
            this.Errors = errors.Select(e => ExpandIds(e)).ToList();
        }

        public int ResultCode { get; set; }

        public string ResultMessage { get; set; }

        public List<string> Errors { get; set; }

        public override string Message
        {
            get
            {
                // Code 5000 yields ResultMessage alone; any other code yields the text Append
                // built in the constructor.
                if (this.ResultCode == 5000)
                {
                    return this.ResultMessage;
                }
                else
                {
                    return base.Message;
                }
            }
        }
    }
}
