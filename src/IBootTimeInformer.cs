/*
 * Receives text updates through SetText; implementers decide how to show it.
 */
namespace InternetOrder {
    public interface IBootTimeInformer {
        void SetText(string text);
    }
}
