// Stand-in for the Boo.Lang namespace that three of the game's scripts name; nothing of it is used.
namespace Boo.Lang { }
