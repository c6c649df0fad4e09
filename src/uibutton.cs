using UnityEngine;
using System.Collections.Generic;

/// <summary> Multipurpose button class. </summary>
public class uibutton {

    /// <summary> Element name of the button sprite. </summary>
    string mopic;
    /// <summary> Sound to play when button is clicked. </summary>
    int uisound;

    /// <summary> Mouse-over state. </summary>
    public bool mo;

    /// <summary> Button sprite. </summary>
    public FSprite mysprite;
    /// <summary> Button type/ID. </summary>
    public string mytype;

    /// <summary> Enabled state. </summary>
    public bool enabled = true;
    /// <summary> Selected state. </summary>
    public bool selected;

    /// <summary> Released state (for handling dragging). </summary>
    public bool mreleased = true;
    /// <summary> Can click button this frame. </summary>
    bool mtest;

    /// <summary> Tint the button sprite on mouse-over. </summary>
    public bool ingamemo;

    /// <summary> (RULES) Button is textonly (no sprite). </summary>
    public bool textonly;
    /// <summary> Local mouse position, also used in calculation of next virtual movement step. </summary>
    Vector2 mousepos = new Vector2();
    /// <summary> Local mouse position relative to the text label. </summary>
    Vector2 textmousepos = new Vector2();
    /// <summary> (RULES) Button is hidden. </summary>
    bool ishidden;
    /// <summary> Button label is not-null. </summary>
    public bool hastext;

    /// <summary> Button text label. </summary>
    public FLabel mytext;
    /// <summary> X offset from sprite position. </summary>
    int textoffx;
    /// <summary> Y offset from sprite position. </summary>
    int textoffy;
    /// <summary> Darkened text color, used for inactive buttons. </summary>
    Color textdark;
    /// <summary> Color of green. </summary>
    Color green = new Color(0.0392156862745098f, 0.43529411764705882352941176470588f, 0.337254901960784f);
    /// <summary> Dark gray, used for inactive elements. </summary>
    Color textdarkgray = new Color(0.33333333333333333333333333333333f, 0.33333333333333333333333333333333f, 0.2745098039215686f);
    /// <summary> Text color of the selected button. </summary>
    public Color selectco = Color.green;
    /// <summary> Softer green used for mouse-over text. </summary>
    public Color NotAsGreen = new Color(0,0.9f,0);
    /// <summary> Default color. </summary>
    Color textdefault;

    /// <summary> Button can be interacted with. </summary>
    public bool caninteract = true;
    /// <summary> Button is currently moving. </summary>
    public bool ismoving;
    /// <summary> Button move start position. </summary>
    Vector2 movestart = new Vector2();
    /// <summary> Text label move start position. </summary>
    Vector2 movestarttext = new Vector2();

    /// <summary> All dem moar fonts (click button affect them). </summary>
    public List<FLabel> morefont = new List<FLabel>();
    /// <summary> All dem moar sprites (click button affect them). </summary>
    public List<FSprite> moresprites = new List<FSprite>();
    
    /// <summary> Default sprite color. </summary>
    public Color spritedefault = Color.white;

    /// <summary> Button move target position. </summary>
    public Vector2 movetarget = new Vector2();
    /// <summary> Text label move target position. </summary>
    Vector2 movetargettext = new Vector2();
    /// <summary> Duration of current virtual movement toward target. </summary>
    float movedur;
    /// <summary> Delay until next virtual movement step. </summary>
    int movedelay;
    /// <summary> Total speed of movement in virtual iterations. </summary>
    float movespeed;
    /// <summary> Is this distance update quick or composite? </summary>
    bool quick;
    /// <summary> Current assigned X position. </summary>
    public float curcx;
    /// <summary> Current assigned Y position. </summary>
    public float curcy;

    /// <summary> Default position of the text label. </summary>
    Vector2 textdefaultpos;
    /// <summary> Default position of the sprite. </summary>
    Vector2 spritedefaultpos;
    /// <summary> Colors of moresprites. </summary>
    public List<Color> MoreSPColor = new List<Color>();

    /// <summary> Click sound may play. </summary>
    bool candosound = true;

    /// <summary> Make button sprite with the specified image. </summary>
    /// <param name="mopic_">Sprite element/image.</param>
    /// <param name="x">X position on screen to create it at.</param>
    /// <param name="y">Y position on screen to create it at.</param>
    /// <param name="mosound_">Sound to play when the button is clicked.</param>
    /// <param name="mytype_">Button ID (retrieved i.e. by the menu scene with uibutton.mytype).</param>
    /// <param name="target">FContainer to place this element in.</param>
    public uibutton(string mopic_, int x, int y, int mosound_, string mytype_, ref FContainer target) {
        mopic = mopic_; uisound = mosound_;
        mysprite = new FSprite(mopic_);
        mysprite.x = x; mysprite.y = y;
        mytype = mytype_;
        // A button made while the mouse is held does not count as released, so the press that
        // created it cannot click it too.
        if (Input.GetMouseButton(0)) {
            mreleased = false;
        }
        target.AddChild(mysprite);
        // check uses this cached position; only checkmouse and the touch overload refresh it.
        mousepos = mysprite.GetLocalMousePosition();
        curcx = x;
        curcy = y;
    }

    /// <summary> Add another sprite to this button, with all the same properties (so you can have animated buttons and such). </summary>
    /// <param name="target">FContainer to place this element in.</param>
    /// <param name="mopic">Sprite element/image.</param>
    /// <param name="scale">Sprite scale.</param>
    public void AddMoreSprites(ref FContainer target, string mopic, float scale) {
        FSprite moresprite = new FSprite(mopic);
        moresprite.scale = scale;
        moresprite.x = mysprite.x; moresprite.y = mysprite.y;
        moresprites.Add(moresprite);
        target.AddChild(moresprite);
        if (mysprite.isVisible == false) { moresprite.isVisible = false; }
    }


    /// <summary> Add another sprite to this button, with a specified color. </summary>
    /// <param name="mopic">Sprite element/image.</param>
    /// <param name="scale">Sprite scale.</param>
    /// <param name="co">Color of sprite.</param>
    /// <param name="target">FContainer to place this element in.</param>
    public void AddMoreSprites(ref FContainer target, string mopic, float scale, Color co) {
        FSprite moresprite = new FSprite(mopic);
        moresprite.scale = scale;
        moresprite.x = mysprite.x; moresprite.y = mysprite.y;
        moresprite.color = co;
        moresprites.Add(moresprite);
        target.AddChild(moresprite);
        if (mysprite.isVisible == false) { moresprite.isVisible = false; }
        MoreSPColor.Add(co);
        // Two colors are stored per call, the given one and a 90% darker, slightly transparent
        // one, yet SelectFriends only reads index 0.
        MoreSPColor.Add(new Color(co.r*0.9f,co.g*0.9f,co.b*0.9f,0.95f));
    }

    /// <summary> Text-only button.. </summary>
    /// <param name="color"> Button color.</param>
    public void settextonly(Color color) {
        // Needs addtext called first, since mytext is read here; the parameter is not used and
        // selectco becomes the label color minus 0.15 per channel.
        hastext = true; textonly = true; mysprite.isVisible = false;
        selectco = new Color(mytext.color.r - 0.15f, mytext.color.g - 0.15f, mytext.color.b - 0.15f);
    }

    /// <summary> Set text-only button mouse-over color. </summary>
    /// <param name="color">Button color.</param>
    public void setselectco(Color color) {
        selectco = color;
    }

    /// <summary> Add a text label to this button... </summary>
    /// <param name="text_">Button text.</param>
    /// <param name="font_">Font to use.</param>
    /// <param name="tcolor">Color of text.</param>
    /// <param name="target">Container to place this element in.</param>
    /// <param name="al">Alignment (Defaults to Center).</param>
    /// <param name="xoff">X text offset from sprite.</param>
    /// <param name="yoff">Y text offset from sprite.</param>
    public void addtext(string text_, string font_, Color tcolor, ref FContainer target, FLabelAlignment al = FLabelAlignment.Center, int xoff = 0, int yoff = 0) {
        hastext = true;
        mytext = new FLabel(font_,text_);
        mytext.x = mysprite.x;
        mytext.y = mysprite.y;
        mytext.color = tcolor;
        textdefault = tcolor;
        mytext.x += xoff; textoffx = xoff;
        mytext.y += yoff; textoffy = yoff;
        // Each channel goes down by 0.25, so white (1,1,1) becomes (0.75,0.75,0.75) with full
        // alpha.
        textdark = new Color(tcolor.r - 0.25f, tcolor.g - 0.25f, tcolor.b - 0.25f,1);
        mytext.alignment = al;
        target.AddChild(mytext);
    }


    /// <summary> Add another text label with the same properties as main label... </summary>
    /// <param name="font">Font to use.</param>
    /// <param name="target">FContainer to place this element in.</param>
    public void AddmoreText(string font, ref FContainer target) {
        FLabel moretext = new FLabel(font, mytext.text);
        moretext.scale = mytext.scale;
        moretext.x = mytext.x;
        moretext.y = mytext.y;
        morefont.Add(moretext);
        target.AddChild(moretext);
    }

    /// <summary> Set this button to mouse-over state. </summary>
    /// <param name="sound">Unused.</param>
    public void setmo(bool sound = true) {
        mo = true;
        // Selected and disabled buttons keep their own colors, so hover tints never cover them.
        if (selected) {
            return;
        }
        if (!enabled) {
            return;
        }
        if (ingamemo) {
            mysprite.color = green;
        }
        if (hastext) {
            mytext.color = NotAsGreen;
        }
        SelectFriends();
        mo = true;
    }

    /// <summary> Set this button to non-mouse-over state.</summary>
    public void clearmo() {
        mo = false;
        // Leaving the button lets the click sound play again on the next click.
        candosound = true;
        if (selected) {
            return;
        }
        if (!enabled) {
            return;
        }
        if (ingamemo) {
            mysprite.color = spritedefault;
        }
        if (hastext) {
            mytext.color = textdefault;
        }
        SelectFriends();
    }

    /// <summary> Make this button invisible... </summary>
    public void hide() {
        mysprite.isVisible = false;
        if (hastext) { mytext.isVisible = false; }
        ishidden = true;
        if (morefont.Count > 0) {
            foreach (FLabel label in morefont) {
                label.isVisible = false;
            }
        }
        if (moresprites.Count > 0) {
            foreach (FSprite sprite in moresprites) {
                sprite.isVisible = false;
            }
        }
    }

    /// <summary> Make this button show up... </summary>
    public void show() {
        // Text-only buttons keep their sprite hidden so the sprite rectangle never shows.
        if (!textonly) { mysprite.isVisible = true; }
        if (hastext) { mytext.isVisible = true; }
        ishidden = false;
        if (morefont.Count > 0) {
            foreach (FLabel label in morefont) {
                label.isVisible = true;
            }
        }
        if (moresprites.Count > 0) {
            foreach (FSprite sprite in moresprites) {
                sprite.isVisible = true;
            }
        }
    }

    /// <summary> Test whether the mouse is over this button.</summary>
    public bool genmo() {
        // A local shadows the mousepos field, so this test leaves the cached mouse position used
        // by check unchanged.
        Vector2 mousepos = mysprite.GetLocalMousePosition();
        if (!textonly) {
            if (mysprite.textureRect.Contains(mousepos)) {
                return true;
            }
        }
        else {
            if (mytext.textRect.Contains(mytext.GetLocalMousePosition())) {
                return true;
            }
        }
        return false;
    }

    /// <summary> Update mouse-over state and test whether the button is held down under the mouse.</summary>
    public bool checkmouse(bool ignoreselect, out bool ismo) {
        ismo = false;
        if (!enabled) {
            return false;
        }
        if (ishidden) {
            return false;
        }

        mousepos = mysprite.GetLocalMousePosition();
        if (hastext) {
            textmousepos = mytext.GetLocalMousePosition();
        }
        if (!textonly) {
            if (mysprite.textureRect.Contains(mousepos)) {
                ismo = true; setmo();
            }
            else {
                clearmo();
            }
        }
        else {
            if (mytext.textRect.Contains(textmousepos)) {
                ismo = true; setmo();
            }
            else {
                clearmo();
            }
        }
        // Returns true on every frame the button is held, not only on the first press.
        if (mo && Input.GetMouseButton(0)) {
            return true;
        }
        else {
            return false;
        }

    }


    /// <summary> Test if this button has been clicked. </summary>
    /// <param name="ignoreselect">Ignore current selection state (if true would normally return false if already selected).</param>
    /// <param name="trackmo">Refresh the mouse-over state (false while the button slides).</param>
    public bool check(bool ignoreselect = false, bool trackmo = true) {

        // A moving button advances one step per check and cannot be clicked until it arrives.
        if (ismoving) {
            move();
            return false;
        }

        // fail cases (order matters for life)
        if (!caninteract) { return false; }
        if (!mysprite.isVisible && !textonly) { return false; }
        if (hastext && !mytext.isVisible && textonly) { return false; }
        if (ishidden) { return false; }
        if (selected && !ignoreselect) { return false; }
        if (!enabled) { return false; }

        //fall-through cases...
        mtest = Input.GetMouseButton(0);
        if (trackmo && !textonly) {
            // mousepos holds the mouse position from the last checkmouse, touch check or
            // creation, not from this frame.
            if (mysprite.textureRect.Contains(mousepos)) {
                setmo();
            }
            else {
                clearmo();
            }
        }
        // A click counts only after a frame with the button up, so holding the mouse down fires at
        // most once.
        if (!mtest) {
            mreleased = true;
        }

        if (mtest && mreleased) {
            mreleased = false;
            if (!enabled && selected && !ignoreselect) {
                values.mm.playsound(1); return false; //electric bing
            }
            if (mo) {
                if (!textonly) {
                    if (mysprite.textureRect.Contains(mousepos)) {
                        clearmo();
                        // A negative sound index means silent; candosound stops a repeat until
                        // clearmo runs.
                        if (uisound > -1 && candosound) {
                            values.mm.playsound(uisound);
                            candosound = false; 
                        }
                        return true;
                    }
                }
                // Text hits use textmousepos, which only checkmouse or the touch overload refresh.
                if (hastext) {
                    if (mytext.textRect.Contains(textmousepos)) {
                        clearmo();
                        if (uisound > -1 && candosound) {
                            values.mm.playsound(uisound);
                            candosound = false;
                        }
                        return true;
                    }
                }
            }
        }
        return false;
    }
    
    /// <summary> Test if this button is being touched with the specified Ftouches. </summary>
    /// <param name="touch">Specified touch.</param>
    /// <param name="ignoreselect">Ignore current selection state (if true would normally return false if already selected).</param>
    /// <param name="trackmo">Handed on to the mouse check when there are no touches.</param>
    public bool check(FTouch[] touch, bool ignoreselect = false, bool trackmo = true) {

        // A null touch array falls back to mouse handling.
        if (touch == null) {
            return check(ignoreselect, trackmo);
        }

        if (ismoving) {
            move();
            return false;
        }

        // fail cases (order matters for life)
        if (!caninteract) { return false; }
        if (!mysprite.isVisible && !textonly) { return false; }
        if (hastext && !mytext.isVisible && textonly) { return false; }
        if (ishidden) { return false; }
        if (selected && !ignoreselect) { return false; }
        if (!enabled) { return false; }

        bool clicktest = false;
        //fall-through cases...
        foreach (FTouch mytouch in touch) {
            // A touch that ends releases the button, as a frame with the mouse up does.
            if (mytouch.phase == TouchPhase.Ended) { mreleased = true; }
            mousepos = mysprite.GlobalToLocal(mytouch.position);
            if (hastext) { textmousepos = mytext.GlobalToLocal(mytouch.position); }
            // Either the sprite or the label rectangle counts as a hit, so text-only buttons work
            // by touch as well.
            if (mysprite.textureRect.Contains(mousepos) || (hastext && mytext.textRect.Contains(textmousepos))) {
                if (mytouch.phase == TouchPhase.Began ||
                    mytouch.phase == TouchPhase.Moved ||
                    mytouch.phase == TouchPhase.Stationary) {
                        if (mreleased) {
                            setmo();
                            mreleased = false;
                        }
                }
                // A touch ending over the button after a press on it marks the click; lifting
                // elsewhere clears the hover and gives nothing.
                if (mytouch.phase == TouchPhase.Ended && mo) { 
                    clearmo();
                    clicktest = true; 
                } 
            }
            else {
                // A touch outside the button clears hover even if another touch in the same array
                // is over it, so the array order decides the result.
                clearmo();
            }
        }
        // because we need all the touches in order.
        if (clicktest) {
            clearmo();
            if (uisound > -1 && candosound) {
                values.mm.playsound(uisound);
                candosound = false; 
            }
        }
        return clicktest;
    }

    /// <summary> Change the element name of the mouse-over sprite... (because life is a sandbox). </summary>
    /// <param name="newMO">Name of new sprite/element to use.</param>
    public void setnewmo(string newMO) {
        mopic = newMO;
        // Only the sprite element changes; size, color and position stay.
        mysprite.element = Futile.atlasManager.GetElementWithName(mopic);
    }

    /// <summary> Make button active... </summary>
    public void turnon() {
        if (enabled) { return; }
        enabled = true;
        // Enabling resets the sprite to white, not to spritedefault.
        mysprite.color = Color.white;
        if (hastext) {
            mytext.color = textdefault;
        }
        SelectFriends();
    }

    /// <summary> Make button inactive... </summary>
    public void turnoff() {
        if (!enabled) { return; }
        // Hover and selection are cleared while still enabled, since clearmo skips disabled
        // buttons.
        clearmo(); selectoff();
        enabled = false;
        mysprite.color = textdarkgray;
        if (hastext) {
            mytext.color = textdark;
        }
        SelectFriends();
    }

    /// <summary> Make button selected... </summary>
    public void selecton() {
        if (selected) { return; }
        selected = true;
        if (!textonly) {
            mysprite.color = Color.green;
        }
        if (hastext) {
            mytext.color = selectco;
        }
        SelectFriends();
    }

    /// <summary> Make button unselected... </summary>
    public void selectoff() {
        if (!selected) { return; }
        selected = false;
        if (!textonly) {
            mysprite.color = Color.white;
        }
        if (hastext) {
            mytext.color = textdefault;
        }
        SelectFriends();
    }

    /// <summary> Set button position... </summary>
    /// <param name="cx">X position.</param>
    /// <param name="cy">Y position.</param>
    public void setpos(int cx, int cy) {
        if (!textonly) {
            mysprite.x = cx;
            mysprite.y = cy;
        }
        if (hastext) {
            mytext.x = cx;
            mytext.y = cy;
        }
    }

    /// <summary> Animate button toward specified position... </summary>
    /// <param name="cx">X position.</param>
    /// <param name="cy">Y position.</param>
    /// <param name="speed">Total speed of movement in virtual iterations.</param>
    /// <param name="actdelay">Animation delay.</param>
    /// <param name="fast">Animate quickly (teleports) </param>  
    public void settarget(float cx, float cy, float speed, int actdelay = 0, bool fast = false) {

        // Like movesprite, a retarget mid-move first snaps to the old target so the new move
        // starts there.
        if (ismoving) {// set to last destination if already moving
            if (!textonly) {
                mysprite.x = movetarget.x;
                mysprite.y = movetarget.y;
            }
            if (hastext) {
                mytext.x = movetargettext.x;
                mytext.y = movetargettext.y;
            }
        }
        quick = fast;
        clearmo();  // make unclickable while moving
        curcx = cx;
        curcy = cy;
        if (hastext) {
            // The label keeps its addtext offset from the sprite at the destination.
            movetargettext.x = curcx + textoffx;
            movetargettext.y = curcy + textoffy;
            movestarttext.x = mytext.x;
            movestarttext.y = mytext.y;
        }
        if (!textonly) {
            movestart.x = mysprite.x;
            movestart.y = mysprite.y;
            movetarget.x = curcx;
            movetarget.y = curcy;
        }


        movespeed = speed;
        movedur = 0;
        ismoving = true;
        movedelay = actdelay;
    }


    /// <summary> Move toward target... </summary>
    void move() {
        if (quick) {
            movedelay = 0;
        }
        if (movedelay > 0) {
            movedelay -= 1;
            return;
        }

        // Iterate towards target position...
        movedur += movespeed;
        if (quick) {
            movedur = 1;
        }
        if (!textonly) {
            mousepos = Vector2.Lerp(movestart, movetarget, movedur);
            mysprite.x = mousepos.x;
            mysprite.y = mousepos.y;
        }

        // Same for label...
        if (hastext) {
            mousepos = Vector2.Lerp(movestarttext, movetargettext, movedur);
            mytext.x = mousepos.x;
            mytext.y = mousepos.y;
        }

        // Other sprites...
        if (morefont.Count > 0) {
            for (int i = 0; i < morefont.Count; i += 1) {
                // Extra labels follow the sprite position, not the main label, so they lose the
                // text offset.
                morefont[i].SetPosition(mysprite.GetPosition());
            }
        }
        if (moresprites.Count > 0) {
            for (int i = 0; i < moresprites.Count; i += 1) {
                moresprites[i].SetPosition(mysprite.GetPosition());
            }
        }
        // If movement is complete, flag as such.
        if (movedur >= 1) {
            ismoving = false;
        }

    }

    /// <summary> Finishes all animations for this button immediately. </summary>
    public void finishmove() {
        if (!ismoving) {
            return;
        }
        movespeed = 1;
        movedur = 1;
        // Quick mode drops any delay, so the move completes in this one call.
        quick = true;
        move();
    }

    /// <summary>  Chwnge scale of button elements </summary>
    /// <param name="scale">New scale.</param>
    public void setscale(float scale) {
        if (!textonly) {
            mysprite.scale = scale;
        }
        if (hastext) {
            mytext.scale = scale;
        }
    }

    /// <summary> Store original position... </summary>
    public void Savedefault() {
        if (hastext) {
            textdefaultpos = new Vector2(mytext.x, mytext.y);
        }
        if (!textonly) {
            spritedefaultpos = new Vector3(mysprite.x, mysprite.y);
        }
    }

    /// <summary> Snap back to default position with no animation. </summary>
    public void Restoredefault() {
        if (hastext) {
            mytext.SetPosition(textdefaultpos);
        }
        if (!textonly) {
            mysprite.SetPosition(spritedefaultpos);
        }
        // Extra labels go back to the main label's saved spot and extra sprites to the sprite's.
        if (morefont.Count > 0) {
            foreach (FLabel label in morefont) {
                label.SetPosition(textdefaultpos);
            }
        }
        if (moresprites.Count > 0) {
            foreach (FSprite sprite in moresprites) {
                sprite.SetPosition(spritedefaultpos);
            }
        }
    }

    /// <summary> Apply this button's colors to its extra labels and sprites. </summary>
    public void SelectFriends() {
        // Needs mytext whenever morefont has entries; AddmoreText makes that so.
        if (morefont.Count > 0) {
            foreach (FLabel label in morefont) {
                label.color = mytext.color;
            }
        }
        if (moresprites.Count > 0) {
            foreach (FSprite sprite in moresprites) {
                // Without stored colors, extra sprites copy the main sprite; with them, they turn
                // green while hovered or selected and use the first stored color otherwise.
                if (MoreSPColor.Count == 0) {
                    sprite.color = mysprite.color;
                }
                else if (selected || mo) {
                    sprite.color = Color.green; 
                }
                else {
                    sprite.color = MoreSPColor[0];
                }
            }
        }
    }
}
