/*
 * Base for a scene element's models; its Reset does nothing unless overridden.
 */
namespace Garlalor
{
    public class ElementModel
    {
        public virtual void Reset()
        {
        }
    }
}
