/*
 * Inspector toolbar modes numbered 0 to 3, so the default is STANDART.
 */
using UnityEngine;

namespace Telbevex.SpriteDeformerTools
{
    public enum MainToolBarInspector
    {
        STANDART,
        EDIT_VERTICS,
        EDIT_BOUNDS,
        EDIT_COLOR
    }
}
