/*
 * Names characters by numeric ID, with explicit values that do not run in sequence.
 */
namespace Ougon;

public enum Characters
{
    Rosa = 12,

    Willard = 6,

    Ronove = 15,

    Virgilia = 8,
}
