/*
 * Values line up with layer indices: Null_ entries fill unnamed slots, making Water 4, Actor 14
 * and Solid 16.
 */
namespace Tools.Identity 
{
    public enum Layer 
    { 
       Default,
       TransparentFX,
       IgnoreRaycast,
       Null_3,
       Water,
       UI,
       Null_6,
       Null_7,
       Unselectable,
       Null_9,
       Null_10,
       Null_11,
       Null_12,    
       Null_13,
       Actor, 
       Null_15, 
       Solid
    }
}
