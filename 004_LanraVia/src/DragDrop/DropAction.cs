/*
 * Actions a drop may perform, numbered 0 to 5 with None first.
 */
namespace LanraVia.DragDrop
{
    public enum DropAction { None = 0, Copy = 1, Move = 2, Open = 3, Import = 4, Link = 5 }
}
