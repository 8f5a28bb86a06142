/*
 * Contract for sharing a title and a message through one handler.
 */
namespace BundleFramework.Sharing
{
    public interface ISharingHandler
    {
        void Share(string title, string message);
    }
}
