/*
 * xUnit tests expect AsyncBoolOperationWrapper to forward members to whatever BaseOperation
 * currently holds. They also expect ErrorCode to return ReportedException while it is non-null,
 * falling back to the base operation's error.
 */
using System;
using System.Threading.Tasks;
using Windows.Foundation;
using Xunit;
using ZaldaNo;

public class AsyncBoolOperationWrapperTests
{
    [Fact]
    public void ForwardsEveryMemberToTheCurrentBaseOperation()
    {
        var source = new TaskCompletionSource<bool>();
        var operation = source.Task.AsAsyncOperation();
        // The constructor's operation is replaced below, so forwarding is checked against the
        // reassigned BaseOperation rather than the constructor argument.
        var wrapper = new AsyncBoolOperationWrapper(Task.FromResult(false).AsAsyncOperation());
        wrapper.BaseOperation = operation;
        IAsyncOperation<bool> completedWith = null;
        wrapper.Completed = (op, status) => completedWith = op;
        Assert.Same(operation.Completed, wrapper.Completed);
        Assert.Equal(operation.Id, wrapper.Id);

        source.SetResult(true);
        Assert.Same(operation, completedWith);
        Assert.Equal(AsyncStatus.Completed, wrapper.Status);
        Assert.True(wrapper.GetResults());
        wrapper.Close();
        // Closing the wrapper is expected to close the base operation, after which reading its
        // Status throws.
        Assert.Throws<ObjectDisposedException>(() => operation.Status);

        // This is a fresh operation that never completes, so Cancel can still move it to Canceled.
        wrapper.BaseOperation = operation = new TaskCompletionSource<bool>().Task.AsAsyncOperation();
        wrapper.Cancel();
        Assert.Equal(AsyncStatus.Canceled, operation.Status);
    }

    [Fact]
    public void ErrorCodeIsReportedExceptionWhileSetElseTheBaseOperations()
    {
        var wrapper = new AsyncBoolOperationWrapper(Task.FromResult(true).AsAsyncOperation());
        Assert.Null(wrapper.ErrorCode);
        var reported = new TimeoutException();
        wrapper.ReportedException = reported;
        Assert.Same(reported, wrapper.ErrorCode);

        var error = new InvalidOperationException();
        wrapper.BaseOperation = Task.FromException<bool>(error).AsAsyncOperation();
        Assert.Same(reported, wrapper.ErrorCode);
        // Clearing ReportedException lets ErrorCode fall back to the faulted base operation's
        // exception.
        wrapper.ReportedException = null;
        Assert.Same(error, wrapper.ErrorCode);
    }
}
