/*
 * Holds four public integer fields and has no behaviour of its own.
 */
namespace Blow
{
    internal class ClassFIN
    {
        public int Flame1;
        public int Flame2;
        public int Fade;
        public int Hold;
    }
}
