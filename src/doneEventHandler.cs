/*
 * Delegate and two-flag arguments for a finished update; the argument class does not derive from
 * EventArgs.
 */
namespace InternetOrder {
    public delegate void DoneEventHandler(object sender, DoneUpdateEventArgs e);

    public class DoneUpdateEventArgs {
        public bool HaveNewComplaint;
        public bool HavePriceChange;
        public DoneUpdateEventArgs(bool _haveNewComplaint, bool _havePriceChange) {
            HaveNewComplaint = _haveNewComplaint;
            HavePriceChange  = _havePriceChange;
        }
    }
}
