/*
 * Groups buttons, named movable sprites or labels, and timed popups inside one FContainer, and
 * moves, shows, hides or clears them as a unit. Buttons are stored twice, in a dictionary keyed by
 * name and in a name list in insertion order, so the many "last added" helpers can style the
 * button most recently added. Input queries answer false while the group is hidden or a move is
 * running. Each Update call ages popups, steps every move, and, once nothing is moving, starts
 * moves queued by SetTargetTwo. The same file defines the queued-move record, the text and image
 * popups, and a seven-fragment burst effect built on an FCon.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FCon
{
    /// <summary>
    /// The container that owns every sprite and label this group creates, so visibility, draw order
    /// and alpha apply to all of them at once.
    /// </summary>
    public FContainer mycon;

    /// <summary>
    /// SetTarget, SetTargetTag and MoveSingle set this to true, and Update clears it once no item
    /// or button is still moving; while it is true, GetButton and GetButtonTag answer false.
    /// </summary>
    public bool ismoving;

    /// <summary>
    /// Update rebuilds this on each movement step; it is true if any item or button reported moving
    /// after being updated.
    /// </summary>
    private bool somethingmoving;

    /// <summary>
    /// Must stay in step with uibnames: AddBut and AddSingleBut add to both and DeleteB removes
    /// from both. A duplicate name makes Dictionary.Add throw ArgumentException.
    /// </summary>
    private Dictionary<string, uibutton> uibnew = new Dictionary<string, uibutton>();

    /// <summary>
    /// Insertion order of button names. uibnames[Count - 1] is the button that bcolor, AddButText,
    /// ButRot, ButSelCo and similar helpers act on, so they throw on an empty group.
    /// </summary>
    private List<string> uibnames = new List<string>();

    /// <summary>
    /// Looked up by name with linear scans, so when names repeat only the first match is used.
    /// </summary>
    private List<movesprite> move = new List<movesprite>();

    public bool isvisible = true;

    /// <summary>
    /// FIFO queue of deferred moves. Update takes from the front only when everything has stopped.
    /// </summary>
    private List<moveparttwo> othertarget = new List<moveparttwo>();

    /// <summary>
    /// Live text popups; Update drops each one when its update() returns true.
    /// </summary>
    private List<Popuptext> poptext = new List<Popuptext>();

    private List<Popupimg> popimg = new List<Popupimg>();

    /// <summary>
    /// Adds a new container to the given stage, registers both the container and this object with
    /// FutileAspect, and applies the starting visibility to the flag and the container together.
    /// </summary>
    public FCon(ref FStage target, bool isvis = true)
    {
        target.AddChild(mycon = new FContainer());
        FutileAspect.addfcon(mycon);
        FutileAspect.addfcon(this);
        isvisible = isvis;
        mycon.isVisible = isvis;
    }

    /// <summary>
    /// Same as the other constructor, but the container goes on Futile.stage.
    /// </summary>
    public FCon(bool isvis = true)
    {
        Futile.stage.AddChild(mycon = new FContainer());
        FutileAspect.addfcon(mycon);
        FutileAspect.addfcon(this);
        isvisible = isvis;
        mycon.isVisible = isvis;
    }

    /// <summary>
    /// Counts only text popups; image popups in popimg do not make this true.
    /// </summary>
    public bool haspopup
    {
        get
        {
            if (poptext.Count == 0)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// A timer of 9999 is the value both popup update methods treat as finished, so the next Update
    /// removes them. Setting scale to 0 hides them at once, even while Update skips popups because
    /// timeScale is low.
    /// </summary>
    public void ClearPopUp()
    {
        foreach (Popuptext item in poptext)
        {
            item.timer = 9999;
            item.mysprite.mytext.scale = 0f;
            item.update();
        }
        foreach (Popupimg img in popimg)
        {
            img.timer = 9999;
            img.mysprite.mysprite.scale = 0f;
            img.update();
        }
    }

    /// <summary>
    /// There is no guard, so an unknown name throws KeyNotFoundException.
    /// </summary>
    public bool GenMo(string bname)
    {
        return uibnew[bname].genmo();
    }

    /// <summary>
    /// didmo is set to false first so it has a defined value on every early return. The catch takes
    /// any exception from the lookup or from checkmouse, logs it as a missing name and answers
    /// false.
    /// </summary>
    public bool GetButton(string bname, out bool didmo, bool ignoreselect = false)
    {
        didmo = false;
        if (ismoving)
        {
            return false;
        }
        if (!isvisible)
        {
            return false;
        }
        try
        {
            return uibnew[bname].checkmouse(ignoreselect, out didmo);
        }
        catch
        {
            Debug.Log("could not find: " + bname);
            return false;
        }
    }

    public bool GetButton(string bname, bool ignoreselect = false)
    {
        if (ismoving)
        {
            return false;
        }
        if (!isvisible)
        {
            return false;
        }
        try
        {
            return uibnew[bname].checkmouse(ignoreselect, out _);
        }
        catch
        {
            Debug.Log("could not find: " + bname);
            return false;
        }
    }

    /// <summary>
    /// Handles a family of buttons whose names contain tagname. A hit deselects the whole family
    /// through ClearBTag, optionally selects the hit, and parses the rest of its mytype as a
    /// number. For example, tagname "slot" and mytype "slot3" give "3", so spectag is 3. A
    /// remainder that is not numeric makes Convert.ToInt16 throw FormatException, which is not
    /// caught here.
    /// </summary>
    public bool GetButtonTag(string tagname, out int spectag, out string spectagtwo, FTouch[] touches = null, bool SelectOnClick = false)
    {
        spectag = -1;
        spectagtwo = string.Empty;
        if (ismoving)
        {
            return false;
        }
        if (!isvisible)
        {
            return false;
        }
        // Mouse path: returns on the first family member that check reports, in insertion order.
        if (touches == null)
        {
            foreach (string uibname in uibnames)
            {
                if (uibname.Contains(tagname) && uibnew[uibname].check(trackmo: false))
                {
                    ClearBTag(tagname);
                    if (SelectOnClick)
                    {
                        uibnew[uibname].selecton();
                    }
                    string tagnumber = uibnew[uibname].mytype.Replace(tagname, string.Empty);
                    spectag = Convert.ToInt16(tagnumber);
                    return true;
                }
            }
        }
        else
        {
            // Touch path: after a hit, found makes the loop skip the remaining names, so result
            // stays true. With no hit, result ends as the last check, which is false.
            bool result = false;
            bool found = false;
            foreach (string uibname in uibnames)
            {
                if (!uibname.Contains(tagname) || found)
                {
                    continue;
                }
                result = uibnew[uibname].check(touches, trackmo: false);
                if (result)
                {
                    found = true;
                    ClearBTag(tagname);
                    if (SelectOnClick)
                    {
                        uibnew[uibname].selecton();
                    }
                    string tagnumber = uibnew[uibname].mytype.Replace(tagname, string.Empty);
                    spectag = Convert.ToInt16(tagnumber);
                }
            }
            return result;
        }
        // Reached only when the mouse path found no hit.
        spectag = -1;
        return false;
    }

    /// <summary>
    /// touches is not read. The answer is true only when the button's mytype equals its key and its
    /// mo flag is set.
    /// </summary>
    public bool GetButtonMO(string bname, FTouch[] touches)
    {
        if (uibnew[bname].mytype == bname && uibnew[bname].mo)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Matches by substring, so the tag "b" would also deselect "tab1" and "button".
    /// </summary>
    public void ClearBTag(string tag)
    {
        foreach (string uibname in uibnames)
        {
            if (uibname.Contains(tag))
            {
                uibnew[uibname].selectoff();
            }
        }
    }

    /// <summary>
    /// Unregisters from FutileAspect, zero-scales every move item, then empties the button and move
    /// collections and the container. poptext, popimg and othertarget are left as they are.
    /// </summary>
    public void ClearAll()
    {
        FutileAspect.RemoveFcon(this, mycon);
        foreach (movesprite item in move)
        {
            item.setscale(0f);
        }
        move.Clear();
        uibnames.Clear();
        uibnew.Clear();
        mycon.RemoveAllChildren();
    }

    /// <summary>
    /// Removes each button's extra sprites and labels from the container and empties their lists;
    /// each button's main sprite and text stay.
    /// </summary>
    public void ClearExtras()
    {
        foreach (string uibname in uibnames)
        {
            foreach (FSprite moresprite in uibnew[uibname].moresprites)
            {
                mycon.RemoveChild(moresprite);
            }
            uibnew[uibname].moresprites.Clear();
            foreach (FLabel item in uibnew[uibname].morefont)
            {
                mycon.RemoveChild(item);
            }
            uibnew[uibname].morefont.Clear();
        }
    }

    /// <summary>
    /// bx and by of -1 keep the size that comes from scale. The dictionary is written first, so a
    /// duplicate name throws before uibnames changes.
    /// </summary>
    public void AddBut(string mopic_, int x, int y, int mosound_, string mytype_, bool ingamemo, float scale = 1f, int bx = -1, int by = -1)
    {
        uibutton uibutton = new uibutton(mopic_, x, y, mosound_, mytype_, ref mycon);
        uibutton.mysprite.scale = scale;
        if (bx > -1)
        {
            uibutton.mysprite.width = bx;
        }
        if (by > -1)
        {
            uibutton.mysprite.height = by;
        }
        uibutton.ingamemo = ingamemo;
        uibnew.Add(mytype_, uibutton);
        uibnames.Add(mytype_);
    }

    public void bcolor(Color c)
    {
        uibnew[uibnames[uibnames.Count - 1]].mysprite.color = c;
    }

    /// <summary>
    /// Acts on the last added button. Text scale copies the sprite scale unless otherscale is
    /// positive. textonly switches the button to text-only mode, passing green.
    /// </summary>
    public void AddButText(bool textonly, string text_, string font_, Color tcolor, FLabelAlignment al = FLabelAlignment.Center, int xoff = 0, int yoff = 0, float otherscale = -1f)
    {
        uibnew[uibnames[uibnames.Count - 1]].addtext(text_, font_, tcolor, ref mycon, al, xoff, yoff);
        uibnew[uibnames[uibnames.Count - 1]].mytext.scale = uibnew[uibnames[uibnames.Count - 1]].mysprite.scale;
        if (otherscale > 0f)
        {
            uibnew[uibnames[uibnames.Count - 1]].mytext.scale = otherscale;
        }
        if (textonly)
        {
            uibnew[uibnames[uibnames.Count - 1]].settextonly(Color.green);
        }
    }

    public void AddMoreText(string font)
    {
        uibnew[uibnames[uibnames.Count - 1]].AddmoreText(font, ref mycon);
    }

    /// <summary>
    /// The last-added lookup runs before bname is checked, so this throws on an empty group even
    /// when bname is given.
    /// </summary>
    public void AddMoreSprite(string sp, float scale, string bname = "")
    {
        uibutton uibutton = uibnew[uibnames[uibnames.Count - 1]];
        if (bname.Length > 0)
        {
            uibutton = uibnew[bname];
        }
        uibutton.AddMoreSprites(ref mycon, sp, scale);
    }

    public void AddMoreSprite(string sp, float scale, Color co, string bname = "")
    {
        uibutton uibutton = uibnew[uibnames[uibnames.Count - 1]];
        if (bname.Length > 0)
        {
            uibutton = uibnew[bname];
        }
        uibutton.AddMoreSprites(ref mycon, sp, scale, co);
    }

    public void ButRot(float rot)
    {
        uibnew[uibnames[uibnames.Count - 1]].mytext.rotation = rot;
    }

    /// <summary>
    /// Any exception from the lookup or the assignment is caught and logged as "not found".
    /// </summary>
    public void SetButtonText(string bname, string text)
    {
        try
        {
            uibnew[bname].mytext.text = text;
        }
        catch
        {
            Debug.Log(bname + " not found (set b text)");
        }
    }

    /// <summary>
    /// On failure, only the button name is logged.
    /// </summary>
    public void SetButtonPicture(string bname, string mo, bool showafter = false)
    {
        try
        {
            uibnew[bname].setnewmo(mo);
            if (showafter)
            {
                uibnew[bname].show();
            }
        }
        catch
        {
            Debug.Log(bname);
        }
    }

    /// <summary>
    /// tp is used as alpha. color is also stored as spritedefault, which the button keeps as its
    /// default colour.
    /// </summary>
    public void SetButSizeScale(string bname, float width, float height, float tp, Color color)
    {
        uibnew[bname].mysprite.width = width;
        uibnew[bname].mysprite.height = height;
        uibnew[bname].mysprite.alpha = tp;
        uibnew[bname].mysprite.color = color;
        uibnew[bname].spritedefault = color;
    }

    public void ButSelCo(Color color)
    {
        uibnew[uibnames[uibnames.Count - 1]].selectco = color;
    }

    public void ShowB(string bname)
    {
        try
        {
            uibnew[bname].show();
        }
        catch
        {
            Debug.Log(bname + " not found (show)");
        }
    }

    public void SelectBut(string bname, bool on)
    {
        if (on)
        {
            uibnew[bname].selecton();
        }
        else
        {
            uibnew[bname].selectoff();
        }
    }

    public void HideB(string bname)
    {
        try
        {
            uibnew[bname].hide();
        }
        catch
        {
            Debug.Log(bname + " hideb");
        }
    }

    /// <summary>
    /// Unlike TurnOnB, there is no try, so an unknown name throws.
    /// </summary>
    public void TurnOffB(string bname)
    {
        uibnew[bname].turnoff();
    }

    public void TurnOnB(string bname)
    {
        try
        {
            uibnew[bname].turnon();
        }
        catch
        {
            Debug.Log(bname + " not found (turn on)");
        }
    }

    public void AdjustFriends(string bname)
    {
        try
        {
            uibnew[bname].SelectFriends();
        }
        catch
        {
            Debug.Log(bname + " not found (friends)");
        }
    }

    /// <summary>
    /// The name goes into the list before the dictionary, so a duplicate name is added to uibnames
    /// and then Dictionary.Add throws.
    /// </summary>
    public void AddSingleBut(uibutton b, string name)
    {
        uibnames.Add(name);
        uibnew.Add(name, b);
    }

    /// <summary>
    /// Registers a movesprite built elsewhere, as burst does, so that group moves, scaling and
    /// ClearAll include it.
    /// </summary>
    public void AddSingleMove(movesprite b)
    {
        move.Add(b);
    }

    public Vector2 GetBPos(string bname)
    {
        return new Vector2(uibnew[bname].mysprite.x, uibnew[bname].mysprite.y);
    }

    public void SetButtonRotation(string bname, float degree)
    {
        uibnew[bname].mysprite.rotation = degree;
    }

    public void ClearButtonSel()
    {
        foreach (string uibname in uibnames)
        {
            uibnew[uibname].clearmo();
            uibnew[uibname].selectoff();
        }
    }

    /// <summary>
    /// Alpha is applied after construction. width and height change the sprite only when positive;
    /// otherwise the size follows scale.
    /// </summary>
    public void AddMove(string mopic_, float x, float y, string name_, float scale = 1f, float alpha = 1f, float width = 0f, float height = 0f)
    {
        move.Add(new movesprite(mopic_, x, y, ref mycon, name_, scale));
        move[move.Count - 1].mysprite.alpha = alpha;
        if (width > 0f)
        {
            move[move.Count - 1].mysprite.width = width;
        }
        if (height > 0f)
        {
            move[move.Count - 1].mysprite.height = height;
        }
    }

    public void AddMove(string text_, string font_, Color tcolor, int x, int y, string name_, float scale = 1f, FLabelAlignment al = FLabelAlignment.Center)
    {
        move.Add(new movesprite(text_, font_, tcolor, x, y, ref mycon, name_, scale));
        move[move.Count - 1].mytext.alignment = al;
    }

    /// <summary>
    /// Also stores the colour as DefaultCo, the item's default colour.
    /// </summary>
    public void AddMoveC(Color color)
    {
        move[move.Count - 1].mysprite.color = color;
        move[move.Count - 1].DefaultCo = color;
    }

    /// <summary>
    /// An empty name targets the last added move item; otherwise the first item with that name.
    /// With no match, nothing changes.
    /// </summary>
    public void MoveSize(int w, int h, string name = "")
    {
        if (name == string.Empty)
        {
            move[move.Count - 1].mysprite.width = w;
            move[move.Count - 1].mysprite.height = h;
            return;
        }
        foreach (movesprite item in move)
        {
            if (item.name == name)
            {
                item.mysprite.width = w;
                item.mysprite.height = h;
                break;
            }
        }
    }

    /// <summary>
    /// Items that carry both text and a sprite get both scaled; only the first item with the name
    /// is changed.
    /// </summary>
    public void MoveScale(string name, float x, float y)
    {
        foreach (movesprite item in move)
        {
            if (item.name == name)
            {
                if (item.hastext)
                {
                    item.mytext.scaleX = x;
                    item.mytext.scaleY = y;
                }
                if (item.hassprite)
                {
                    item.mysprite.scaleX = x;
                    item.mysprite.scaleY = y;
                }
                break;
            }
        }
    }

    public void SetMoveText(string bname, string text, bool showafter = false)
    {
        movesprite movesprite = move.Find((movesprite x) => x.name == bname);
        if (movesprite == null)
        {
            Debug.Log("(Move) could not find " + bname);
            return;
        }
        movesprite.mytext.text = text;
        if (showafter)
        {
            movesprite.show();
        }
    }

    public void setMcolor(string bname, Color color)
    {
        movesprite movesprite = move.Find((movesprite x) => x.name == bname);
        if (movesprite == null)
        {
            Debug.Log("(mcolor) could not find " + bname);
            return;
        }
        if (movesprite.hastext)
        {
            movesprite.mytext.color = color;
        }
        if (movesprite.hassprite)
        {
            movesprite.mysprite.color = color;
        }
    }

    public void setMpicture(string bname, string newpic, bool unhideafter = false)
    {
        foreach (movesprite item in move)
        {
            if (item.name == bname)
            {
                item.mysprite.element = Futile.atlasManager.GetElementWithName(newpic);
                if (unhideafter)
                {
                    item.show();
                }
                break;
            }
        }
    }

    /// <summary>
    /// The offset is added to the sprite's current position. quick is not passed on: the move
    /// starts with quick false. Setting ismoving lets Update step this item and blocks button
    /// queries until it stops.
    /// </summary>
    public void MoveSingle(string name, int xoff, int yoff, float speed, bool quick, int actdelay = 0)
    {
        foreach (movesprite item in move)
        {
            if (item.name == name)
            {
                item.settarget(item.mysprite.x + xoff, item.mysprite.y + yoff, speed, actdelay, false);
                ismoving = true;
                break;
            }
        }
    }

    public void HideM(string bname)
    {
        foreach (movesprite item in move)
        {
            if (item.name == bname)
            {
                item.hide();
                return;
            }
        }
        Debug.Log(bname + " move not found");
    }

    /// <summary>
    /// The item is shown first; NewText and NewPic apply only to the parts the item has.
    /// </summary>
    public void ShowM(string bname, string NewText = null, string NewPic = null)
    {
        movesprite movesprite = move.Find((movesprite x) => x.name == bname);
        if (movesprite == null)
        {
            Debug.Log("(showm) could not find " + bname);
            return;
        }
        movesprite.show();
        if (NewText != null && movesprite.hastext)
        {
            movesprite.mytext.text = NewText;
        }
        if (NewPic != null && movesprite.hassprite)
        {
            movesprite.mysprite.element = Futile.atlasManager.GetElementWithName(NewPic);
        }
    }

    /// <summary>
    /// When an item has both a sprite and text, the text position wins because it is assigned last.
    /// An unknown name is logged and returns Vector2.up, which is (0, 1).
    /// </summary>
    public Vector2 GetMPos(string bname)
    {
        foreach (movesprite item in move)
        {
            if (item.name != bname)
            {
                continue;
            }
            Vector2 result = Vector2.zero;
            if (item.hassprite)
            {
                result.x = item.mysprite.x;
                result.y = item.mysprite.y;
            }
            if (item.hastext)
            {
                result.x = item.mytext.x;
                result.y = item.mytext.y;
            }
            return result;
        }
        Debug.Log(bname + " not found:getmpos");
        return Vector2.up;
    }

    /// <summary>
    /// Moves the sprite and the text to the same point and sets the item's ismoving to false.
    /// </summary>
    public void SetMPos(string bname, Vector2 v)
    {
        foreach (movesprite item in move)
        {
            if (item.name == bname)
            {
                if (item.hassprite)
                {
                    item.mysprite.x = v.x;
                    item.mysprite.y = v.y;
                }
                if (item.hastext)
                {
                    item.mytext.x = v.x;
                    item.mytext.y = v.y;
                }
                item.ismoving = false;
                break;
            }
        }
    }

    public void Darken(string bname, bool TurnOn)
    {
        foreach (movesprite item in move)
        {
            if (item.name != bname)
            {
                continue;
            }
            if (TurnOn)
            {
                item.Darken();
            }
            else
            {
                item.NoDark();
            }
            break;
        }
    }

    public void Lighten(string bname, bool TurnOn)
    {
        foreach (movesprite item in move)
        {
            if (item.name != bname)
            {
                continue;
            }
            if (TurnOn)
            {
                item.Lighten();
            }
            else
            {
                item.DeLighten();
            }
            break;
        }
    }

    public void SetMoveRotation(string bname, float degree)
    {
        movesprite movesprite = move.Find((movesprite x) => x.name == bname);
        if (movesprite == null)
        {
            Debug.Log("(Move rotation) could not find " + bname);
            return;
        }
        if (movesprite.mysprite != null)
        {
            movesprite.mysprite.rotation = degree;
        }
        if (movesprite.mytext != null)
        {
            movesprite.mytext.rotation = degree;
        }
    }

    /// <summary>
    /// An unknown name throws. The button's extra sprites and labels stay in the container.
    /// </summary>
    public void DeleteB(string name)
    {
        mycon.RemoveChild(uibnew[name].mysprite);
        if (uibnew[name].hastext)
        {
            mycon.RemoveChild(uibnew[name].mytext);
        }
        uibnew.Remove(name);
        uibnames.Remove(name);
    }

    /// <summary>
    /// The break right after move.Remove ends the foreach before the changed list is enumerated
    /// again, which would otherwise throw InvalidOperationException.
    /// </summary>
    public void DeleteM(string name)
    {
        foreach (movesprite item in move)
        {
            if (item.name == name)
            {
                if (item.hassprite)
                {
                    mycon.RemoveChild(item.mysprite);
                }
                if (item.hastext)
                {
                    mycon.RemoveChild(item.mytext);
                }
                move.Remove(item);
                break;
            }
        }
    }

    /// <summary>
    /// If a move is still running, every item and button gets finishmove first, so the new offsets
    /// are added to the positions finishmove leaves rather than to mid-flight ones. An item with
    /// both sprite and text gets settarget twice, and the text-based call is the last one.
    /// </summary>
    public void SetTarget(int xoff, int yoff, float speed, bool quick = false, int actdelay = 0)
    {
        if (ismoving)
        {
            foreach (movesprite item in move)
            {
                item.finishmove();
            }
            foreach (string uibname in uibnames)
            {
                uibnew[uibname].finishmove();
            }
        }
        foreach (movesprite sprite in move)
        {
            if (sprite.hassprite)
            {
                sprite.settarget(sprite.mysprite.x + xoff, sprite.mysprite.y + yoff, speed, actdelay, quick);
            }
            if (sprite.hastext)
            {
                sprite.settarget(sprite.mytext.x + xoff, sprite.mytext.y + yoff, speed, actdelay, quick);
            }
        }
        // Three exclusive cases choose the reference point. A button marked textonly that has no
        // text matches none of them and is not moved.
        foreach (string key in uibnames)
        {
            if (!uibnew[key].textonly && !uibnew[key].hastext)
            {
                uibnew[key].settarget(uibnew[key].mysprite.x + xoff, uibnew[key].mysprite.y + yoff, speed, actdelay, quick);
            }
            if (uibnew[key].hastext && uibnew[key].textonly)
            {
                uibnew[key].settarget(uibnew[key].mytext.x + xoff, uibnew[key].mytext.y + yoff, speed, actdelay, quick);
            }
            if (uibnew[key].hastext && !uibnew[key].textonly)
            {
                uibnew[key].settarget(uibnew[key].mysprite.x + xoff, uibnew[key].mysprite.y + yoff, speed, actdelay, quick);
            }
        }
        ismoving = true;
        somethingmoving = true;
    }

    /// <summary>
    /// Only names containing tag are moved, and in-progress moves are not finished first. Buttons
    /// are offset from curcx and curcy, not from their sprite position.
    /// </summary>
    public void SetTargetTag(string tag, int xoff, int yoff, float speed, bool quick = false, int actdelay = 0)
    {
        foreach (movesprite item in move)
        {
            if (item.name.Contains(tag))
            {
                if (item.hassprite)
                {
                    item.settarget(item.mysprite.x + xoff, item.mysprite.y + yoff, speed, actdelay, quick);
                }
                if (item.hastext)
                {
                    item.settarget(item.mytext.x + xoff, item.mytext.y + yoff, speed, actdelay, quick);
                }
            }
        }
        foreach (string uibname in uibnames)
        {
            if (uibname.Contains(tag))
            {
                uibnew[uibname].settarget(uibnew[uibname].curcx + xoff, uibnew[uibname].curcy + yoff, speed, actdelay, quick);
            }
        }
        ismoving = true;
        somethingmoving = true;
    }

    /// <summary>
    /// Only queues the move; Update starts it once everything has stopped. An empty tag means
    /// SetTarget, any other tag means SetTargetTag.
    /// </summary>
    public void SetTargetTwo(int xoff, int yoff, float speed, bool quick = false, int actdelay = 0, string tag = "")
    {
        othertarget.Add(new moveparttwo(xoff, yoff, speed, quick, actdelay, tag));
    }

    public void SaveDefaults()
    {
        foreach (string uibname in uibnames)
        {
            uibnew[uibname].Savedefault();
        }
        foreach (movesprite item in move)
        {
            item.Savedefault();
        }
    }

    public void RestoreDefault()
    {
        foreach (string uibname in uibnames)
        {
            uibnew[uibname].Restoredefault();
        }
        foreach (movesprite item in move)
        {
            item.Restoredefault();
        }
    }

    /// <summary>
    /// Marks every button as not released. cleartouchdown is the reverse and also clears
    /// mouse-over.
    /// </summary>
    public void marktouchedown()
    {
        foreach (string uibname in uibnames)
        {
            uibnew[uibname].mreleased = false;
        }
    }

    public void cleartouchdown()
    {
        foreach (string uibname in uibnames)
        {
            uibnew[uibname].mreleased = true;
            uibnew[uibname].clearmo();
        }
    }

    /// <summary>
    /// Hiding also makes GetButton and GetButtonTag answer false until ShowAll.
    /// </summary>
    public void HideAll()
    {
        if (isvisible)
        {
            isvisible = false;
            mycon.isVisible = false;
        }
    }

    public void ShowAll()
    {
        if (!isvisible)
        {
            isvisible = true;
            mycon.isVisible = true;
        }
    }

    public void ToFront()
    {
        mycon.MoveToFront();
    }

    public void ToBack()
    {
        mycon.MoveToBack();
    }

    public void SetAlpha(float amount)
    {
        mycon.alpha = amount;
    }

    /// <summary>
    /// Overrides each item's own scale with one value: button text when present, button sprite
    /// unless textonly, and both parts of move items.
    /// </summary>
    public void SetScale(float amount)
    {
        foreach (string uibname in uibnames)
        {
            if (uibnew[uibname].hastext)
            {
                uibnew[uibname].mytext.scale = amount;
            }
            if (!uibnew[uibname].textonly)
            {
                uibnew[uibname].mysprite.scale = amount;
            }
        }
        foreach (movesprite item in move)
        {
            if (item.hassprite)
            {
                item.mysprite.scale = amount;
            }
            if (item.hastext)
            {
                item.mytext.scale = amount;
            }
        }
    }

    /// <summary>
    /// Popups age only while timeScale is above 0.1, so a pause with timeScale 0 freezes them. The
    /// lists are walked backwards so removing index i does not skip the next entry.
    /// </summary>
    public void Update()
    {
        if (UnityEngine.Time.timeScale > 0.1f)
        {
            if (poptext.Count > 0)
            {
                for (int i = poptext.Count - 1; i > -1; i--)
                {
                    if (poptext[i].update())
                    {
                        poptext[i].mysprite.mytext.scale = 0f;
                        mycon.RemoveChild(poptext[i].mysprite.mytext);
                        poptext.Remove(poptext[i]);
                    }
                }
            }
            if (popimg.Count > 0)
            {
                for (int j = popimg.Count - 1; j > -1; j--)
                {
                    if (popimg[j].update())
                    {
                        popimg[j].mysprite.mysprite.scale = 0f;
                        mycon.RemoveChild(popimg[j].mysprite.mysprite);
                        popimg.Remove(popimg[j]);
                    }
                }
            }
        }
        // Movement phase. It runs only after a move has been started, and any item or button still
        // moving ends the call here.
        if (!ismoving)
        {
            return;
        }
        somethingmoving = false;
        foreach (movesprite item in move)
        {
            item.update();
            if (item.ismoving)
            {
                somethingmoving = true;
            }
        }
        foreach (string uibname in uibnames)
        {
            uibnew[uibname].check(trackmo: false);
            if (uibnew[uibname].ismoving)
            {
                somethingmoving = true;
            }
        }
        if (somethingmoving)
        {
            return;
        }
        // Drains the queue. The front entry is started and removed, and the next one also starts
        // in this same call only if its quick is true. Example: queue [A, B(quick), C] starts A,
        // then B. SetTarget for B finishes A, because ismoving is now true. C waits for a later
        // Update.
        ismoving = false;
        while (true)
        {
            if (othertarget.Count > 0)
            {
                if (othertarget[0].tag == string.Empty)
                {
                    SetTarget(othertarget[0].xoff, othertarget[0].yoff, othertarget[0].speed, othertarget[0].quick, othertarget[0].actdelay);
                }
                else
                {
                    SetTargetTag(othertarget[0].tag, othertarget[0].xoff, othertarget[0].yoff, othertarget[0].speed, othertarget[0].quick, othertarget[0].actdelay);
                }
                othertarget.RemoveAt(0);
                if (othertarget.Count > 0 && othertarget[0].quick)
                {
                    continue;
                }
            }
            break;
        }
    }

    public void AddPop(string text_, string font_, Color tcolor, int x, int y, int dur, float scale = 1f, bool startinvis = false, bool fadeout = false, bool slowentry = false, float popupspeed = 0f, FLabelAlignment al = FLabelAlignment.Center)
    {
        poptext.Add(new Popuptext(ref mycon, text_, font_, tcolor, x, y, dur, scale, startinvis, fadeout, slowentry, popupspeed, al));
    }

    /// <summary>
    /// The image is built at twice the requested scale, so scale 1 gives 2.
    /// </summary>
    public void AddPopImg(string img, Color tcolor, int x, int y, int dur, float scale = 1f, bool startinvis_ = false, bool fadeout_ = false, float PopUpSpeed = 0f)
    {
        popimg.Add(new Popupimg(ref mycon, img, tcolor, x, y, dur, 2f * scale, startinvis_, fadeout_, PopUpSpeed));
    }
}
/// <summary>
/// A deferred move queued by SetTargetTwo: offsets, speed, delay and tag are passed to SetTarget or
/// SetTargetTag when FCon.Update reaches it, and quick also decides whether the next queued entry
/// starts in the same Update.
/// </summary>
public class moveparttwo
{
    public int xoff;
    public int yoff;
    public float speed;
    public bool quick;
    public int actdelay;
    public string tag;
    public bool clearothers;

    public moveparttwo(int xoff_, int yoff_, float speed_, bool quick_, int actdelay_ = 0, string tag_ = "", bool clearothers_ = false)
    {
        xoff = xoff_;
        yoff = yoff_;
        speed = speed_;
        quick = quick_;
        actdelay = actdelay_;
        tag = tag_;
        clearothers = clearothers_;
    }
}
/// <summary>
/// A text popup whose update() returns true when it is finished; FCon.Update then removes its
/// label. It can fade in, rise, type itself in one letter per call, and then either fade out or
/// simply expire after dur counted calls.
/// </summary>
public class Popuptext
{
    public movesprite mysprite;

    private bool startinvis;

    private bool fadeout;

    public int timer;

    private int maxtimer;

    private float tp;

    private int shownextlettertimer;

    private bool slowentry;

    private int slowentrytextindex;

    private float upspeed;

    private string origtext = string.Empty;

    /// <summary>
    /// With startinvis, tp starts at 0 and alpha at 0 so that update() fades the text in; otherwise
    /// tp is 1. With slowentry, the label starts empty and origtext is typed back in.
    /// </summary>
    public Popuptext(ref FContainer target, string text_, string font_, Color tcolor, int x, int y, int dur, float scale = 1f, bool startinvis_ = false, bool fadeout_ = false, bool slowentry_ = false, float PopUpSpeed = 0f, FLabelAlignment al = FLabelAlignment.Center)
    {
        mysprite = new movesprite(text_, font_, tcolor, x, y, ref target, string.Empty, scale);
        mysprite.mytext.alignment = al;
        maxtimer = dur;
        origtext = text_;
        startinvis = startinvis_;
        fadeout = fadeout_;
        slowentry = slowentry_;
        upspeed = PopUpSpeed;
        if (startinvis)
        {
            mysprite.mytext.alpha = 0f;
        }
        else
        {
            tp = 1f;
        }
        if (slowentry_)
        {
            mysprite.mytext.text = string.Empty;
        }
    }

    /// <summary>
    /// 9999 is the finished value that ClearPopUp sets. Order of steps per call: fade in by 0.05,
    /// rise by upspeed, type one letter, then count toward dur.
    /// </summary>
    public bool update()
    {
        if (timer == 9999)
        {
            return true;
        }
        if (startinvis)
        {
            tp += 0.05f;
            mysprite.mytext.alpha = tp;
            if (tp >= 1f)
            {
                startinvis = false;
            }
        }
        if (upspeed > 0f)
        {
            mysprite.mytext.y += upspeed;
        }
        if (slowentry)
        {
            // The counter reaches 1 on every call, so one character is added per update: "hello"
            // takes 5 calls. While typing, the method returns before any timer counts. An empty
            // origtext with slowentry makes origtext[0] throw IndexOutOfRangeException.
            shownextlettertimer++;
            if (shownextlettertimer >= 1)
            {
                shownextlettertimer = 0;
                mysprite.mytext.text += origtext[slowentrytextindex];
                slowentrytextindex++;
                if (slowentrytextindex == origtext.Length)
                {
                    slowentry = false;
                }
            }
            return false;
        }
        // The timer counts from the first call that is not typing, even during a fade-in. With dur
        // 30, the popup holds for 30 calls, then loses 0.05 alpha per call and finishes about 20
        // calls later.
        if (fadeout)
        {
            timer++;
            if (timer < maxtimer)
            {
                return false;
            }
            // tp is 1 here: reached through the fade-in above, or set so from the start without one.
            tp -= 0.05f;
            mysprite.mytext.alpha = tp;
            if (tp <= 0f)
            {
                return true;
            }
            return false;
        }
        // Reached only without fadeout; a popup that is still fading in does not count yet. With
        // startinvis and dur 10, about 20 fade-in calls pass before the 10 counted ones.
        if (fadeout || startinvis || slowentry)
        {
            return false;
        }
        if (!fadeout && !startinvis && !slowentry)
        {
            timer++;
        }
        if (timer < maxtimer)
        {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Seven fragment sprites, "keyfrag0" to "keyfrag6", registered in their own FCon and hidden
/// off-screen. DoBurst aims each one at a random point 2000 units from a centre, and Update flies
/// and spins them there, then hides them.
/// </summary>
public class burst
{
    private FCon mycon;

    private float burstdur;

    /// <summary>
    /// One slot per fragment; targets holds each fragment's end point at the same index.
    /// </summary>
    private movesprite[] mysp = new movesprite[7];

    private Vector2 StartPos = default(Vector2);

    private Vector2[] targets = new Vector2[7];

    public burst()
    {
        mycon = new FCon(isvis: true);
        for (int i = 0; i < 7; i++)
        {
            mysp[i] = new movesprite("keyfrag" + i, -1000f, -1000f, ref mycon.mycon, "frag" + i, 1f);
            mycon.AddSingleMove(mysp[i]);
            targets[i] = default(Vector2);
            mysp[i].hide();
        }
    }

    /// <summary>
    /// Each target is the centre plus 2000 on y, passed to RotatePoint around the centre with a
    /// random angle from 0 to 360. Fragments start 2.5% of the way out (burstdur 0.025).
    /// </summary>
    public void DoBurst(Vector2 Center)
    {
        burstdur = 0.025f;
        StartPos = Center;
        for (int i = 0; i < 7; i++)
        {
            targets[i] = Center;
            targets[i].y += 2000f;
            targets[i] = miscfunctions.RotatePoint(targets[i], Center, UnityEngine.Random.Range(0f, 360f));
            mysp[i].mysprite.SetPosition(Vector2.Lerp(Center, targets[i], burstdur));
            mysp[i].show();
        }
    }

    public void Update()
    {
        // burstdur 0 means no burst has been started, and 1 or more means it is over. Steps of
        // 0.0125 take about 78 calls to go from 0.025 to 1. Rotation grows 12 degrees per call and
        // is reset to 0 past 359.
        if (burstdur < 1f && burstdur != 0f)
        {
            burstdur += 0.0125f;
            for (int i = 0; i < 7; i++)
            {
                mysp[i].mysprite.SetPosition(Vector2.Lerp(StartPos, targets[i], burstdur));
                mysp[i].mysprite.rotation += 12f;
                if (mysp[i].mysprite.rotation > 359f)
                {
                    mysp[i].mysprite.rotation = 0f;
                }
                if (burstdur >= 1f)
                {
                    mysp[i].hide();
                }
            }
        }
    }

    /// <summary>
    /// Does nothing before the first DoBurst. Otherwise it places every fragment at its target and
    /// sets burstdur to 1, so Update stops moving them.
    /// </summary>
    public void EarlyFinish()
    {
        if (burstdur > 0f)
        {
            burstdur = 1f;
            for (int i = 0; i < 7; i++)
            {
                mysp[i].mysprite.SetPosition(Vector2.Lerp(StartPos, targets[i], burstdur));
            }
        }
    }
}
/// <summary>
/// The image counterpart of Popuptext, without typing: an optional fade-in and rise, then either a
/// fade-out after dur calls or expiry after dur counted calls, with update() returning true when
/// finished.
/// </summary>
public class Popupimg
{
    public movesprite mysprite;

    private bool startinvis;

    private bool fadeout;

    public int timer;

    private int maxtimer;

    private float tp;

    private float upspeed;

    private string origtext = string.Empty;

    /// <summary>
    /// tcolor tints the sprite. With startinvis, tp and alpha start at 0 for a fade-in; otherwise
    /// tp is 1.
    /// </summary>
    public Popupimg(ref FContainer target, string img, Color tcolor, int x, int y, int dur, float scale = 1f, bool startinvis_ = false, bool fadeout_ = false, float PopUpSpeed = 0f)
    {
        mysprite = new movesprite(img, x, y, ref target, string.Empty, scale);
        mysprite.mysprite.color = tcolor;
        maxtimer = dur;
        startinvis = startinvis_;
        fadeout = fadeout_;
        upspeed = PopUpSpeed;
        if (startinvis)
        {
            mysprite.mysprite.alpha = 0f;
        }
        else
        {
            tp = 1f;
        }
    }

    /// <summary>
    /// 9999 is the finished value that ClearPopUp sets. The fade-in step and the rise by upspeed
    /// run on every call before the timer logic.
    /// </summary>
    public bool update()
    {
        if (timer == 9999)
        {
            return true;
        }
        if (startinvis)
        {
            tp += 0.05f;
            mysprite.mysprite.alpha = tp;
            if (tp >= 1f)
            {
                startinvis = false;
            }
        }
        if (upspeed > 0f)
        {
            mysprite.mysprite.y += upspeed;
        }
        if (fadeout)
        {
            // After dur updates at full alpha, alpha falls 0.05 per update.
            timer++;
            if (timer < maxtimer)
            {
                return false;
            }
            tp -= 0.05f;
            mysprite.mysprite.alpha = tp;
            if (tp <= 0f)
            {
                return true;
            }
            return false;
        }
        // Reached only without fadeout; the timer waits until any fade-in completes, then counts
        // to dur.
        if (fadeout || startinvis)
        {
            return false;
        }
        if (!fadeout && !startinvis)
        {
            timer++;
        }
        if (timer < maxtimer)
        {
            return false;
        }
        return true;
    }
}
