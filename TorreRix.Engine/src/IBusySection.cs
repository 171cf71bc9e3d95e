/*
 * Handle returned by IPlatformSpecificForms.CreateBusySection; the caller ends it by calling
 * Close.
 */
namespace TorreRix.Engine
{
    public interface IBusySection
    {
        void Close();
    }
}
