/*
 * Holds the root application id as a settable Guid property.
 */
namespace GALREVAN.ProductTraceability.Business.Constants.ApplicationRoot;

public class ApplicationRoot
{
    public Guid ApplicationIdRoot { get; set; }
}
