/*
 * Tracks the character's active buffs, shows each one as an icon in a three-column grid that moves
 * with the camera, and applies or removes what each buff does. Start builds a catalog from the
 * children of buffsHolder: the lists names, pages, nameString, sprites, spritesLight and events
 * are read by the same index, which GetIndexOfName finds. AddBuff and DeBuff keep buffs and bodys
 * in the same order, so entry a of one always belongs with entry a of the other. Each active
 * buff's BuffPage adds blocked names, event mods and need modifiers to shared state, and DeBuff
 * removes them again. Update handles buffs queued through buffToAdd, hover highlighting and clicks
 * on icons.
 */
using System.Collections.Generic;
using UnityEngine;

public class Buffs : MonoBehaviour
{
    public enum Name {
        hungry, starving, sleepy, sad, depressed, insain, happy, feerOfTheDark
        , sheepsHunger, sheepsHappy, sheepsDeppresed, foodLess, ghostFollower, slowThinking
        , bulimia, insomnia, vampirism, gluttonous, smallEater, indigestion, anorexia
        , sleepyhead, masochistic, toughGuy, weakling, aggressive, sadistic
        , ambitious, lazy, sheepLover, antisocial, social, fearful, brave, aphenphosmphobia, nyctophobia
        , rapidRegeneration, slowRegeneration, thickskin, overSensitive
        , athletic, skinny, psychosis, alzheimer, likanotropizm, Tourette, lonely
        , nightOwl, magician 
    };
    /// <summary>
    /// Buffs that are active now, in the same order as their icons in bodys.
    /// </summary>
    public List<Name> buffs;
    /// <summary>
    /// Names that DoesItHasBuff counts as present, with no icon and no page effects.
    /// </summary>
    public List<Name> sudobuffs;
    public List<Name> positiveBuffs;
    public List<Name> negativeBuffs;
    public List<Name> evocablePossitiveBuffs;
    public List<Name> evocableNegativeBuffs;
    /// <summary>
    /// Can hold one name more than once when several active pages block it. DeBuff removes one
    /// occurrence per page, so a name stays blocked while any page that blocks it is still active.
    /// </summary>
    public List<Name> blockedBuffs;
    public List<GameObject> bodys;
    public List<BuffPage> pages;
    public List<Name> names;
    public List<Name> curses;
    public List<string> nameString;
    public List<Sprite> sprites;
    public List<Sprite> spritesLight;
    public List<SingelEvent.Name> events;
    public GameObject iconPref;
    public GameObject frame; 
    /// <summary>
    /// Number of icon rows in use. Together with lastPose it sets where AddBuff first creates a new
    /// icon.
    /// </summary>
    int lineCounter;
    Vector2 lastPose;
    public Vector2 startVector;
    public GameObject camera;
    float hoverTimer;
    public float hoverDuration;

    Texts textsEditor;

    /// <summary>
    /// The 30 grid slots (10 rows of 3) built in Start. Slot i holds the icon of buffs[i].
    /// </summary>
    public List<GameObject> pleaceHolders;
    public GameObject starPoseHolder, buffsHolder;

    public GameObject prefGhostFollower;

    PlayerNeeds needs;

    public Name buffToAdd;

    /// <summary>
    /// Adds the name once. A repeated call leaves the list unchanged.
    /// </summary>
    public void AddSudoBuff(Name name) {
        for(int a = 0; a < sudobuffs.Count; a++) {
            if(sudobuffs[a] == name) {
                return;
            }
        }
        sudobuffs.Add(name);
    }

    /// <summary>
    /// Removes only the first match. Does nothing if the name is absent.
    /// </summary>
    public void DeSudoBuff(Name name) {
        for(int a = 0; a < sudobuffs.Count; a++) {
            if(sudobuffs[a] == name) {
                sudobuffs.RemoveAt(a);
                break;
            }
        }
    }

    public void AddRandomCurse() {
        AddBuff(curses[Random.Range(0, curses.Count)]);
    }

    /// <summary>
    /// Looks up the catalog page by name. The entry can be null for names whose pages were padded
    /// with null in Start. An unknown name returns a newly constructed page.
    /// </summary>
    public BuffPage GetBuffPage(Name name) {
        for(int a = 0; a < names.Count; a++) {
            if(names[a] == name) {
                return pages[a];
            }
        }
        return new BuffPage();
    }

    /// <summary>
    /// Runs when likanotropizm and feerOfTheDark are both active, whichever of the two is added
    /// last. It starts the sleep action and shifts four needs.
    /// </summary>
    private void HandleLikanotropy() {
        GetComponent<Action>().Init(Action.Name.sleep);
        needs.Add(CollectableInfo.Name.senity, -30);
        needs.Add(CollectableInfo.Name.stamina, -20);
        needs.Add(CollectableInfo.Name.fullnes, 60);
        needs.Add(CollectableInfo.Name.hearth, 20);
    }

    /// <summary>
    /// Returns false if the name is blocked or already active. Otherwise it creates the icon,
    /// applies the buff's special effect and page effects, and returns true.
    /// </summary>
    public bool AddBuff(Name name) {
        if(IsThisInThis(name, blockedBuffs)) {
            return false;
        }
        // This tutorial check runs before the duplicate check below, so it also runs for a buff
        // that is already active.
        if(!GetBuffPage(name)) {
            GetComponent<MainGameLoop>().tutorial.InitTut(Tutorial.EventName.FistBuff_Buffs, 1);
        }

        for (int a = 0; a < buffs.Count; a++) {
            if(buffs[a] == name) {
                return false;
            }
        }
        // The camera is reset to its default size while the icon is placed and is restored at the
        // end. Icons are parented to the camera, so this keeps their spacing the same at any zoom.
        camera.GetComponent<CameraMovement>().SaveSize();
        camera.GetComponent<CameraMovement>().DefaultSize();
        buffs.Add(name);

        // A new row starts once the count passes three per row. Example: after the first add the
        // count is 1 and 0*3 < 1, so lineCounter becomes 1 and y drops by 1.5. After the second
        // add 1*3 < 2 is false, so x moves 1.5 to the right. After the fourth add 3 < 4, so a
        // second row starts.
        if (lineCounter * 3 < buffs.Count) {
            lineCounter++;
            lastPose = new Vector2(startVector.x, lastPose.y - 1.5f);
        } else {
            lastPose = lastPose + new Vector2(1.5f, 0);
        }

        // lastPose only sets where the icon first appears. Pleace below moves it to its grid slot.
        GameObject body = Instantiate(iconPref, camera.transform.position + (Vector3)lastPose + new Vector3(0, 0, 1), Quaternion.identity);

        switch (name) {
            case Name.Tourette:
                GetComponent<MainGameLoop>().player.AddComponent<Tuorret>();
                break;
            case Name.likanotropizm:
                if(DoesItHasBuff(Name.feerOfTheDark)) {
                    HandleLikanotropy();
                }
                break;
            case Name.feerOfTheDark:
                GetComponent<MainGameLoop>().tutorial.HandleEvent(Tutorial.EventName.NightStart);
                if (DoesItHasBuff(Name.likanotropizm)) {
                    HandleLikanotropy();
                }
                break;
            case Name.ghostFollower:
                // The ghost spawns on a random square of the first neighbouring room of the
                // player's room. The spawned creature is stored on the icon so DeBuff can destroy
                // it.
                Square s = GetComponent<MainGameLoop>().player.GetComponent<SquareMovement>().square.room.neighbours[0].GetRandomSquare();
                if (s) {
                    body.GetComponent<BuffIcon>().creature = s.SpawnMonster(prefGhostFollower);
                }
                break;
            case Name.slowThinking:
                // Time runs 1.5 times faster while this buff is active. DeBuff sets it back to 1.
                Time.timeScale = 1.5f;
                break;
            default:
                break;
        }

        Pleace(body, buffs.Count - 1);

        body.transform.parent = camera.transform;
        // An unknown name falls back to index 0, so it would get the first catalog entry's sprite
        // and page.
        int index = GetIndexOfName(name);
        body.GetComponent<SpriteRenderer>().sprite = sprites[index];
        body.GetComponent<BuffIcon>().myBuffPage = pages[index];

        BuffPage page = body.GetComponent<BuffIcon>().myBuffPage;
        if(page) {
            page.Activate();
            // Each page effect added here has a matching removal in DeBuff.
            foreach(Buffs.Name b in page.blocks) {
                blockedBuffs.Add(b);
            }

            foreach(BuffEventMod mod in page.eventMods) {
                needs.eventMods.Add(mod);
            }

            for(int a = 0; a < page.modsNames.Count; a++) {
                // The last argument is false when a modifier is applied. DeBuff calls the same
                // method with true for the same entries.
                needs.AddModyficator(page.modsNames[a], page.modificators[a], page.modUpOrDown[a], false);
            }
        }

        
        body.GetComponent<BuffIcon>().eventName = events[index];
        body.GetComponent<BuffIcon>().sprite = sprites[index];
        body.GetComponent<BuffIcon>().spriteLight = spritesLight[index];
        body.GetComponent<BuffIcon>().name.Add(nameString[index]);
        bodys.Add(body);
        camera.GetComponent<CameraMovement>().RestoreSize();
        return true;
    }

    /// <summary>
    /// Picks among active buffs whose page has the given type and is permanent. It reads buffs[a]
    /// next to bodys[a], which relies on both lists sharing one order.
    /// </summary>
    public void RemoveRandomSenityBuff(BuffPage.BuffType type) {
        print("removing buff");
        List<Name> availablePages = new List<Name>();
        for(int a = 0; a < bodys.Count; a++) {
            if(bodys[a].GetComponent<BuffIcon>().myBuffPage && bodys[a].GetComponent<BuffIcon>().myBuffPage.type == type && bodys[a].GetComponent<BuffIcon>().myBuffPage.state == BuffPage.BuffState.permanent) {
                availablePages.Add(buffs[a]);
            }
        }
        print(availablePages.Count);
        if(availablePages.Count > 0) {
            DeBuff(availablePages[Random.Range(0, availablePages.Count)]);
        }
    }
    /// <summary>
    /// Unlike the remove case, this does not filter pages by type. The type is passed to Evoke on
    /// one randomly chosen permanent page.
    /// </summary>
    public void AddRandomSenityBuff(BuffPage.BuffType type) {
        List<BuffPage> availablePages = new List<BuffPage>();

        for(int a = 0; a < buffs.Count; a++) {
            if(bodys[a].GetComponent<BuffIcon>().myBuffPage && bodys[a].GetComponent<BuffIcon>().myBuffPage.state == BuffPage.BuffState.permanent) {
                availablePages.Add(bodys[a].GetComponent<BuffIcon>().myBuffPage);
            }
        }

        if(availablePages.Count > 0) {
            availablePages[Random.Range(0, availablePages.Count)].Evoke(type);
        }


    }

    private bool IsThisInThis(Name name, List<Name> list) {
        foreach (Name item in list) {
            if (name == item) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Calls UpIt on the catalog page of every active buff. Null page entries are skipped.
    /// </summary>
    public void UpBuffs() {
        for (int a = 0; a < buffs.Count; a++) {
            int index = GetIndexOfName(buffs[a]);
            if(pages[index]) {
                pages[index].UpIt();
            }
        }
    }

    /// <summary>
    /// Returns the first matching index, or 0 when the name is not in the catalog.
    /// </summary>
    public int GetIndexOfName(Name name) {
        for(int a = 0; a < names.Count; a++){
            if(names[a] == name) {
                return a;
            }
        }
        return 0;
    }
    
    /// <summary>
    /// Active buffs and sudobuffs both count.
    /// </summary>
    public bool DoesItHasBuff(Name name) {
        for(int a = 0; a < buffs.Count; a++){
            if(buffs[a] == name) {
                return true;
            }
        }

        for(int a = 0; a < sudobuffs.Count; a++){
            if(sudobuffs[a] == name) {
                return true;
            } 
        }
        return false;
    }

    /// <summary>
    /// Undoes the first match of the name in four steps: its special effect, its slot, its page
    /// effects and its icon. An absent name changes nothing except a call to UpdateFrame.
    /// </summary>
    public void DeBuff(Name name) {
        camera.GetComponent<CameraMovement>().SaveSize();
        camera.GetComponent<CameraMovement>().DefaultSize();
        bool shouldDeleted = false;
        for(int a = 0; a < buffs.Count; a++) {
            if(buffs[a] == name) {

                switch (name) {
                    case Name.Tourette:
                        Destroy(GetComponent<MainGameLoop>().player.GetComponent<Tuorret>());
                        break;
                    case Name.feerOfTheDark:
                        GetComponent<MainGameLoop>().tutorial.HandleEvent(Tutorial.EventName.DayStart);
                        break;
                    case Name.ghostFollower:
                        Destroy(bodys[a].GetComponent<BuffIcon>().creature);
                        break;
                    case Name.slowThinking:
                        Time.timeScale = 1;
                        break;
                    default:
                        break;
                }

                // Every icon after the removed one moves back one slot, so the grid stays filled
                // with no gaps.
                if (a < buffs.Count - 1) {
                    for(int c = a + 1; c < buffs.Count; c++) {
                        Pleace(bodys[c], c - 1);
                    }
                }

                BuffPage page = bodys[a].GetComponent<BuffIcon>().myBuffPage;
                if(page) {
                    // List.Remove drops only one occurrence, so a name that another active page
                    // also blocks stays blocked.
                    foreach(Buffs.Name b in  page.blocks) {
                        blockedBuffs.Remove(b);
                    }

                    foreach(BuffEventMod mod in page.eventMods) {
                        needs.eventMods.Remove(mod);
                    }

                    for(int b = 0; b < page.modsNames.Count; b++) {
                        needs.AddModyficator(page.modsNames[b], page.modificators[b], page.modUpOrDown[b], true);
                    } 
                }

                // The buff and its icon are removed at the same index, so buffs and bodys stay
                // aligned.
                buffs.RemoveAt(a);
                Destroy(bodys[a]);
                bodys.RemoveAt(a);
                shouldDeleted = true;
                break;
            }
        }

        if(shouldDeleted) {
            // This reverses the row bookkeeping of AddBuff. Example: with lineCounter 2 and three
            // buffs left, 1*3 >= 3, so the row count drops to 1.
            if((lineCounter-1) * 3 >= buffs.Count) {
                lineCounter--;
                lastPose = new Vector2(startVector.x, lastPose.y + 1);
            } else {
                lastPose = lastPose - new Vector2(1f, 0);
            }
        }

        UpdateFrame();
        camera.GetComponent<CameraMovement>().RestoreSize();
    }

    /// <summary>
    /// Puts the icon on grid slot index. It also moves the frame, since the number of rows may have
    /// changed.
    /// </summary>
    private void Pleace(GameObject body, int index) {
        body.transform.position = pleaceHolders[index].transform.position;

        UpdateFrame();
    }

    private void UpdateFrame() {
        frame.GetComponent<PleaceHolder>().CenterToPleaceHolder();
        // The frame drops 1.5 for each full row past the first, plus a fixed 1.1. Example: 4 buffs
        // gives (4-1)/3 = 1, so the offset is -2.6. With 0 to 3 buffs, integer division truncates
        // toward zero, giving -1.1.
        frame.transform.position = frame.transform.position + new Vector3(0, -1.5f * ((buffs.Count - 1) / 3) - 1) + new Vector3(0, -0.1f);
    }

    /// <summary>
    /// Adds one catalog entry per child of buffsHolder to every parallel list at once. Neutral
    /// buffs go into both the positive and the negative list. Every entry's event defaults to
    /// askWho.
    /// </summary>
    private void AddBuffsFromHolder() {
        for (int a = 0; a < buffsHolder.transform.childCount; a++) {
            BuffPage page = buffsHolder.transform.GetChild(a).GetComponent<BuffPage>();
            names.Add(page.name);
            if(page.curse) {
                curses.Add(page.name);
            }

            switch (page.type) {
                case BuffPage.BuffType.negative:
                    negativeBuffs.Add(page.name);
                    break;
                case BuffPage.BuffType.possitive:
                    positiveBuffs.Add(page.name);
                    break;
                case BuffPage.BuffType.neutral:
                    negativeBuffs.Add(page.name);
                    positiveBuffs.Add(page.name);
                    break;
                default:
                    break;
            }
            nameString.Add(page.nameS);
            sprites.Add(page.sprite);
            spritesLight.Add(page.spriteLight);
            pages.Add(page);
            events.Add(SingelEvent.Name.askWho);
        }

    }

    private void Start() {
        needs = GetComponent<MainGameLoop>().player.GetComponent<PlayerNeeds>();
        positiveBuffs = new List<Name>();
        negativeBuffs = new List<Name>();
        evocableNegativeBuffs = new List<Name>();
        evocablePossitiveBuffs = new List<Name>();
        blockedBuffs = new List<Name>();
        curses = new List<Name>();
        // One null page is added for each name already in the list, so pages added next line up
        // with the names added next to them.
        pages = new List<BuffPage>();
        for(int a = 0; a < names.Count; a++) {
            pages.Add(null);
        }
        AddBuffsFromHolder();

        lineCounter = 0;
        lastPose = startVector;
        pleaceHolders = new List<GameObject>();
        // Builds the 10 by 3 slot grid with 1.1 spacing from starPoseHolder. The slots are placed
        // one unit in front of the camera on z and parented to it, so they move with it.
        for (int a = 0; a < 10; a++) {
            for (int b = 0; b < 3; b++) {
                GameObject pleaceHolder = new GameObject();
                pleaceHolder.transform.position = (Vector3)(Vector2)starPoseHolder.transform.position + new Vector3(1.1f * b, -1.1f * a, camera.transform.position.z + 1);
                pleaceHolder.transform.parent = camera.transform;
                pleaceHolders.Add(pleaceHolder);
            }
        }

        textsEditor = GameObject.Find("Text").GetComponent<Texts>();
    }

    /// <summary>
    /// Sets every icon to normal except the one given.
    /// </summary>
    private void UnlightAll(GameObject expection) {
        for(int a = 0; a < bodys.Count; a++) {
            if(bodys[a] != expection) {
                bodys[a].GetComponent<BuffIcon>().Normal();
            }
        }
    }

    private void Update() {

        // sheepsDeppresed is treated as "nothing queued", so setting buffToAdd to any other name
        // adds that buff once. sheepsDeppresed itself cannot be added this way.
        if (buffToAdd != Name.sheepsDeppresed) {
            AddBuff(buffToAdd);
            buffToAdd = Name.sheepsDeppresed;
        }

        if (Input.GetKeyDown(KeyCode.H)) {
            AddBuff(Name.psychosis);
        }

        // The hover check runs at most once per hoverDuration seconds.
        if (hoverTimer < Time.time) {
            // A raycast with a zero direction finds the collider under the mouse cursor.
            RaycastHit2D shot = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

            if (shot.collider != null && shot.collider.gameObject.tag == "icon") {
                shot.collider.gameObject.GetComponent<BuffIcon>().Light();
                UnlightAll(shot.collider.gameObject);
            } else {
                for (int a = 0; a < bodys.Count; a++) {
                    bodys[a].GetComponent<BuffIcon>().Normal();
                }
            }
            hoverTimer = Time.time + hoverDuration;
        }

        // Clicking an icon shows its description only while the last event is skillDes.
        if(Input.GetMouseButtonDown(0) && GetComponent<EventsHolder>().GetLastEvent() == SingelEvent.Name.skillDes) {
            RaycastHit2D shot = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (shot.collider != null && shot.collider.gameObject && shot.collider.gameObject.GetComponent<BuffIcon>()) {
                shot.collider.gameObject.GetComponent<BuffIcon>().ShowDescript();
            }
        }

        // The J key removes one active buff chosen at random.
        if (Input.GetKeyDown(KeyCode.J) && buffs.Count > 0) {
            DeBuff(buffs[Random.Range(0, buffs.Count)]);
        }
    }
}
