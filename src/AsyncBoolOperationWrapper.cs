/*
 * Exposes a pending yes/no operation as IAsyncOperation<bool>, forwarding every interface member
 * to it except ErrorCode, which returns ReportedException once one is set.
 */
using System;
using Windows.Foundation;

namespace ZaldaNo
{
    class AsyncBoolOperationWrapper : IAsyncOperation<bool>
    {
        private IAsyncOperation<bool> _baseAsyncOperation = null;
        private Exception _overrideException = null;

        public AsyncBoolOperationWrapper(IAsyncOperation<bool> baseAsyncOperation)
        {
            this.BaseOperation = baseAsyncOperation;  
        }

        public IAsyncOperation<bool> BaseOperation
        {
            get { return this._baseAsyncOperation; }
            set { this._baseAsyncOperation = value; }
        }

        public Exception ReportedException
        {
            get { return this._overrideException; }
            set { this._overrideException = value; }
        }

        public Exception ErrorCode
        {
            get 
            {
                // The override wins whatever Status says, so even a successfully completed
                // operation then reports an error.
                if (ReportedException != null)
                    return ReportedException;

                return _baseAsyncOperation.ErrorCode; 
            }
        }

        public AsyncOperationCompletedHandler<bool> Completed
        {
            get { return _baseAsyncOperation.Completed; }
            // The handler is stored on the wrapped operation, which passes itself, not this
            // wrapper, to it, so ErrorCode read through that argument skips the override.
            set { _baseAsyncOperation.Completed = value; }
        }

        public uint Id
        {
            get { return _baseAsyncOperation.Id; }
        }

        public AsyncStatus Status
        {
            get { return _baseAsyncOperation.Status; }
        }

        public bool GetResults()
        {
            // Results still come from the wrapped operation; ReportedException changes only what
            // ErrorCode returns.
            return _baseAsyncOperation.GetResults();
        }

        public void Cancel()
        {
            _baseAsyncOperation.Cancel();
        }

        public void Close()
        {
            _baseAsyncOperation.Close();
        }
    }
}
