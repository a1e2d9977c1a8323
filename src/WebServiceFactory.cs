// SHELL: temporary, to be replaced by the real implementation.
using InternetOrder.ru.lannovan_omsk.server1c;
namespace InternetOrder
{
    public class WebServiceFactory : IServiceFactory
    {
        public DranonexWS GetService() { throw new System.NotImplementedException(); }
        public void SetVisualisation(IProgressVisualizer visualizer) { }
        public void Dispose() { }
    }
}
