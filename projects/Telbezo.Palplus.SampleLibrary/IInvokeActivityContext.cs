/*
 * Small context that gives a sample id and an execution logger.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    public interface IInvokeActivityContext
    {
        string SampleId { get; }

        ILogger ExecutionLogger { get; }
    }
}
