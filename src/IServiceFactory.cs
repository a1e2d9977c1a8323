/*
 * Supplies the DranonexWS web service client, takes a visualizer for progress, and is disposable.
 */
using System;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
    public interface IServiceFactory : IDisposable
    {
        DranonexWS GetService();
        void SetVisualisation( IProgressVisualizer visualizer );
    }
}
