// Stand-in for the Boo.Lang namespace that 001_part's scripts name; nothing of it is used.
namespace Boo.Lang { }
