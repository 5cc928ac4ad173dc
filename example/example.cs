/*
 * Wraps a task-backed boolean async operation, waits for its completion handler, then prints its
 * status, result and error code. It prints the error code again after a caller-reported exception
 * is set.
 */
#:project ../src
#:property TargetFramework=net10.0-windows10.0.19041.0
#:property EnableWindowsTargeting=true
using ZaldaNo;

var source = new TaskCompletionSource<bool>();
var wrapper = new AsyncBoolOperationWrapper(source.Task.AsAsyncOperation());
var done = new TaskCompletionSource();
// The handler completes `done`, so the await below resumes only after the completion callback has
// run, not merely after the task finishes.
wrapper.Completed = (operation, status) => done.SetResult();
source.SetResult(true);
await done.Task;
Console.WriteLine($"Status: {wrapper.Status}, GetResults(): {wrapper.GetResults()}, ErrorCode: {wrapper.ErrorCode?.Message ?? "none"}");
wrapper.ReportedException = new InvalidOperationException("reported by the caller");
Console.WriteLine($"ErrorCode: {wrapper.ErrorCode?.Message}");
