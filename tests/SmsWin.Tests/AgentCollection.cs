using Xunit;

namespace SmsWin.Tests
{
    [CollectionDefinition("agent")]
    public class AgentCollection
    {
    }
}
