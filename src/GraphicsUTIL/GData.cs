/*
 * Bundles a named position rectangle, a texture rectangle, a colour, a text anchor, text and
 * naming strings into one value type. The four constructors differ only in whether they take a
 * separate texture Rect and a script name. Every other field gets the same defaults.
 */
using UnityEngine;

namespace GraphicsUTIL{
    public struct GData{
        public string id;
        public string type;
        public Color color;
        public TextAnchor anchor;
        public string str;
        public string name;
        public float x,y,w,h;
        /// <summary>
        /// The texture rectangle: without a second Rect it starts at zero and copies the main
        /// rectangle's size.
        /// </summary>
        public float tex_x,tex_y,tex_w,tex_h;
        public string gameobject_name;
        public string script_name;
        public bool flush;
        /// <summary>
        /// Each overload assigns every field itself rather than chaining to another, so changing a
        /// default means editing all four.
        /// </summary>
        public GData(string name,Rect _rect){
            id = string.Empty;
            type = string.Empty;
            // The default colour is mid grey at half opacity, with every component 0.5.
            color = new Color(0.5f,0.5f,0.5f,0.5f);
            anchor = TextAnchor.UpperLeft;
            str = string.Empty;
            
            this.name = name;
            x=_rect.x;y=_rect.y;w=_rect.width;h=_rect.height;
            // For Rect(10,20,64,32) this gives tex_x=0, tex_y=0, tex_w=64 and tex_h=32. The
            // position offset is not carried into the texture rectangle.
            tex_x = 0;tex_y = 0;tex_w = w;tex_h = h;
            gameobject_name = string.Empty;
            script_name = string.Empty;
            flush = false;
        }
        
        public GData(string name,Rect _rect,string script){
            id = string.Empty;
            type = string.Empty;
            color = new Color(0.5f,0.5f,0.5f,0.5f);
            anchor = TextAnchor.UpperLeft;
            str = string.Empty;
            
            this.name = name;
            x=_rect.x;y=_rect.y;w=_rect.width;h=_rect.height;
            tex_x = 0;tex_y = 0;tex_w = w;tex_h = h;
            gameobject_name = string.Empty;
            script_name = script;
            flush = false;
        }
        
        
        public GData(string name,Rect _rect,Rect _rect2){
            id = string.Empty;
            type = string.Empty;
            color = new Color(0.5f,0.5f,0.5f,0.5f);
            anchor = TextAnchor.UpperLeft;
            str = string.Empty;
            
            this.name = name;
            x=_rect.x;y=_rect.y;w=_rect.width;h=_rect.height;
            // Here the texture rectangle comes wholly from the second Rect, independent of the
            // first.
            tex_x = _rect2.x;tex_y = _rect2.y;tex_w = _rect2.width;tex_h = _rect2.height;
            gameobject_name = string.Empty;
            script_name = string.Empty;
            flush = false;
        }
        
        
        public GData(string name,Rect _rect,Rect _rect2,string script){
            id = string.Empty;
            type = string.Empty;
            color = new Color(0.5f,0.5f,0.5f,0.5f);
            anchor = TextAnchor.UpperLeft;
            str = string.Empty;
            
            this.name = name;
            x=_rect.x;y=_rect.y;w=_rect.width;h=_rect.height;
            tex_x = _rect2.x;tex_y = _rect2.y;tex_w = _rect2.width;tex_h = _rect2.height;
            gameobject_name = string.Empty;
            script_name = script;
            flush = false;
        }
    }
}
