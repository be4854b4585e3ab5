// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// Adds the handlers given to a container as items of the container.

using System;
using SmartAudio.Core.Interfaces;

namespace SmartAudio.Core.Handlers.Containers
{
    public class ContainmentController<T>
    {
        private readonly IHandlerContainer<T> _container;

        public ContainmentController(IHandlerContainer<T> container)
        {
            _container = container;
        }

        /// <summary>
        /// Wraps the handler in a container item and adds the item.
        /// </summary>
        public void AddChild(object value)
        {
            var handler = value as Handler;
            if (handler == null)
            {
                throw new ArgumentException("Only a Handler can be added.", "value");
            }
            _container.AddChildItem(_container.CreateChildItem(handler));
        }
    }
}
