/*
 * Common lifecycle contract for data controllers: initialize, load, save, clear, and update from
 * the service with progress reporting.
 */
namespace InternetOrder
{
    public interface IDataController
    {
        void Save();
        void Load();
        void Clear();
        void Update(IProgressVisualizer visualizer, IServiceFactory factory);
        void Initialize();
        bool isInitialize { get; }
    }
}
