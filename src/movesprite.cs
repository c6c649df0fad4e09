using UnityEngine;

/// <summary> A simple sprite that can be moved. </summary>
public class movesprite {

    /// <summary> Futile sprite object. </summary>
    public FSprite mysprite;
    /// <summary> Sprite move target position. </summary>
    public Vector2 movetarget = new Vector2();
    /// <summary> Name of sprite. </summary>
    public string name = "";
    /// <summary> Has sprite. </summary>
    public bool hassprite;

    /// <summary> Futile label object. </summary>
    public FLabel mytext;
    /// <summary> Has text label. </summary>
    public bool hastext;

    /// <summary> Is this sprite currently moving? </summary>
    public bool ismoving;
    /// <summary> Sprite move start position. </summary>
    Vector2 movestart = new Vector2();
    /// <summary> Duration of current virtual movement toward target. </summary>
    float movedur;
    /// <summary> Delay until next virtual movement step. </summary>
    int movedelay;
    /// <summary> Used in calculation of next virtual movement step. </summary>
    Vector2 stepvec = new Vector2();
    /// <summary> Sprite text label move target position. </summary>
    Vector2 movetargettext = new Vector2();
    /// <summary> Is this distance update quick or composite? </summary>
    bool quickmove;
    /// <summary> Total speed of movement in virtual iterations. </summary>
    float movespeed;

    /// <summary> Dark gray, used for inactive elements. </summary>
    Color textdarkgray = new Color(0.33333333f, 0.33333333f, 0.2745098f);
    /// <summary> Default color for selected elements. </summary>
    Color Light = Color.green;
    /// <summary> Default color for elements. </summary>
    public Color DefaultCo = Color.white;

    /// <summary> Default position of the text label. </summary>
    Vector2 textdefaultpos;
    /// <summary> Default position of the sprite. </summary>
    Vector2 spritedefaultpos;

    /// <summary> Create movable sprite. </summary>
    /// <param name="mopic_">Name of sprite element or sprite.</param>
    /// <param name="x">X position on screen to create it at.</param>
    /// <param name="y">Y position on screen to create it at.</param>
    /// <param name="target">FContainer to place this element in.</param>
    /// <param name="scale">Scale to use.</param>
    /// <param name="name_">Optional name of sprite, for dubug.</param>
    public movesprite(string mopic_, float x, float y, ref FContainer target, string name_ = "", float scale = 1) {
        // The sprite constructor leaves hastext false and mytext null, so every text branch below
        // is skipped for this instance.
        mysprite = new FSprite(mopic_);
        mysprite.x = x;
        mysprite.y = y;
        mysprite.scale = scale;
        hassprite = true;
        target.AddChild(mysprite);
        name = name_;
    }


    /// <summary> Create movable text thing. </summary>
    /// <param name="text_">Starting text to display.</param>
    /// <param name="font_">Font to use.</param>
    /// <param name="tcolor">Color of text.</param>
    /// <param name="x">X position on screen to create it at.</param>
    /// <param name="y">Y position on screen to create it at.</param>
    /// <param name="target">FContainer to place this element in.</param>
    /// <param name="scale">Scale to use.</param>
    /// <param name="name_">Optional name of sprite, for dubug.</param>
    public movesprite(string text_, string font_, Color tcolor, float x, float y, ref FContainer target, string name_ = "", float scale = 1) {
        // The text constructor leaves hassprite false and mysprite null; setsize would throw on
        // such an instance.
        mytext = new FLabel(font_,text_);
        mytext.x = x;
        mytext.y = y;
        mytext.scale = scale;
        mytext.color = tcolor;
        hastext = true; 
        target.AddChild(mytext);
        name = name_;
        // Storing the given color here makes NoDark and DeLighten return the label to this color,
        // not to white.
        DefaultCo = tcolor;
    }

    /// <summary> Set sprite size and/or scale. </summary>
    /// <param name="w">Width.</param>
    /// <param name="h">Height.</param>
    /// <param name="scale">Scale.</param>
    public void setsize(int w, int h, float scale = -1) {
        mysprite.width = w;
        mysprite.height = h;
        // Scale defaults to -1 meaning "leave scale alone"; any value of -1 or above, including 0,
        // is applied after width and height.
        if (scale > -1) { mysprite.scale = scale; }
    }

    /// <summary> Set visibility to false. </summary>
    public void hide() {
        if (hassprite) {
            mysprite.isVisible = false;
        }
        if (hastext) {
            mytext.isVisible = false;
        }
    }

    /// <summary> Set visibility to true. </summary>
    public void show() {
        if (hassprite) {
            mysprite.isVisible = true;
        }
        if (hastext) {
            mytext.isVisible = true;
        }
    }

    /// <summary> Set scale of objects. </summary>
    /// <param name="scale"> New scale.</param>
    public void setscale(float scale) {
        if (hassprite) {
            mysprite.scale = scale;
        }
        if (hastext) {
            mytext.scale = scale;
        }
    }

    /// <summary> Set position of objects. </summary>
    /// <param name="cx"> X position.</param>
    /// <param name="cy"> Y position.</param>
    public void setpos(int cx, int cy) {
        if (hassprite) {
            mysprite.x = cx;
            mysprite.y = cy;
        }
        if (hastext) {
            mytext.x = cx;
            mytext.y = cy;
        }
    }

    /// <summary> Set move target position of this sprite. </summary>
    /// <param name="cx"> Target x position.</param>
    /// <param name="cy"> Target y position.</param>
    /// <param name="speed"> Move speed.</param>
    /// <param name="actdelay"> Delay before movement.</param>
    /// <param name="fastmode"> If true, movement is in one frame. </param>
    public void settarget(float cx, float cy, float speed, int actdelay = 0, bool fastmode = false) {
        quickmove = fastmode;
        // Jumping to the previous target first means a retarget mid-move starts from where the
        // last move would have ended, not from the half-way point.
        if (ismoving) {// set to last destination if already moving
            if (hassprite) {
                mysprite.x = movetarget.x;
                mysprite.y = movetarget.y;
            }
            if (hastext) {
                mytext.x = movetarget.x;
                mytext.y = movetarget.y;
            }
        }
        if (hassprite) {
            movestart.x = mysprite.x;
            movestart.y = mysprite.y;
        }
        // When both a sprite and a label exist, the label position wins as the shared start point.
        if (hastext) {
            movestart.x = mytext.x;
            movestart.y = mytext.y;
        }

        movetarget.x = cx;
        movetarget.y = cy;

        movetargettext.x = cx;
        movetargettext.y = cy;
        movespeed = speed;
        movedur = 0;
        ismoving = true;
        // Delay is counted in calls to update, not in seconds.
        movedelay = actdelay;
    }

    /// <summary> Move towards target. </summary>
    public void update() {
        if (ismoving) {
            move();
        }
    }

    /// <summary> Move towards target. </summary>
    void move() {
        if (quickmove) {
            movedelay = 0;
        }
        if (movedelay > 0) {
            movedelay--;
            return;
        }

        // Iterate towards target position...
        movedur += movespeed;
        if (quickmove) {
            movedur = 1;
        }
        // Vector2.Lerp clamps the fraction to 0..1, so an overshooting movedur never carries past
        // the target.
        stepvec = Vector2.Lerp(movestart, movetarget, movedur);
        if (hassprite) {
            mysprite.x = stepvec.x;
            mysprite.y = stepvec.y;
        }

        // Same for label...
        if (hastext) {
            stepvec = Vector2.Lerp(movestart, movetargettext, movedur);
            mytext.x = stepvec.x;
            mytext.y = stepvec.y;
        }

        // If movement is complete, flag as such.
        if (movedur >= 1) {
            ismoving = false;
        }

    }

    /// <summary> Finish all movement. </summary>
    public void finishmove() {
        if (!ismoving) {
            return;
        }
        // Forcing quick mode also clears any remaining delay inside move, so the element lands on
        // its target in this single call.
        movespeed = 1;
        movedur = 1;
        quickmove = true;
        move();
    }

    /// <summary> Set color to dark gray. </summary>
    public void Darken() {
        if (hassprite) {
            mysprite.color = textdarkgray;
        }
        if (hastext) {
            mytext.color = textdarkgray;
        }
    }

    /// <summary> Set color to default... </summary>
    public void NoDark() {
        if (hassprite) {
            mysprite.color = DefaultCo;
        }
        if (hastext) {
            mytext.color = DefaultCo;
        }
    }

    /// <summary> Set color to green... </summary>
    public void Lighten() {
        if (hassprite) {
            mysprite.color = Light;
        }
        if (hastext) {
            mytext.color = Light;
        }
    }

    /// <summary> Reset color to default... </summary>
    public void DeLighten() {
        if (hassprite) {
            mysprite.color = DefaultCo;
        }
        if (hastext) {
            mytext.color = DefaultCo;
        }
    }

    /// <summary> Store soriginal position. </summary>
    public void Savedefault() {
        if (hastext) { 
            textdefaultpos = new Vector2(mytext.x,mytext.y); 
        }
        if (hassprite) { 
            // The Vector3 is converted to a Vector2, dropping z.
            spritedefaultpos = new Vector3(mysprite.x,mysprite.y); 
        }
    }

    /// <summary> Snap back to default position with no animation. </summary>
    public void Restoredefault() {
        // Positions are whatever Savedefault last stored; without a prior call they are (0,0).
        if (hastext) { 
            mytext.SetPosition(textdefaultpos);
        }
        if (hassprite) {
            mysprite.SetPosition(spritedefaultpos);
        }
    }

}
