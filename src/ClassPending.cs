/*
 * Records a pending save or selection; defaults are no save (None) and MenuSelection 99 instead of
 * zero.
 */
namespace Blow
{
    public enum TypeOfSave
    {
        All,
        Settings,
        New,
        None,
        Replay
    }

    internal class ClassPending
    {
        public int Pause;
        public bool Selection;
        public TypeOfSave Type = TypeOfSave.None;
        public int MenuSelection = 99;
    }
}
