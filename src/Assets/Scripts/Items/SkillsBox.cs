/*
 * Runs the skill card box: keyboard and mouse selection, hover names, drag-and-drop between card
 * slots, unlocking cards and keeping prepared skills alive. Drops and keyboard accepts both go
 * through RepleaceTwo, which swaps the two cards' placeholders and lets CheckPrepared move the
 * prepared flag onto the incoming card. PrepareEvent then fills or clears the matching hudCards
 * slot, and the player's ability list is rebuilt from the prepared flags. UpPreparedSkills ticks
 * HUD cooldowns and destroys HUD cards whose condition has lapsed. Visible switches the box object
 * together with the renderers listed in allSpritesOfBox and allMeshesOfBox.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkillsBox : MonoBehaviour
{
    public TextMesh barText;
    public GameObject skillsBox;
    private float hoverTimer;
    public List<SpriteRenderer> allSpritesOfBox;
    public List<MeshRenderer> allMeshesOfBox;
    /// <summary>
    /// Five HUD slots, indexed by the index of the prepared slot card that a skill replaced; a null
    /// entry is an empty slot.
    /// </summary>
    public SkillCard[] hudCards = new SkillCard[5];
    public List<SkillCard> skillCards;
    /// <summary>
    /// Each value is checked in IsThisCondFullfilled: the two counted ones against per-card limits,
    /// the rest against buffs or player health.
    /// </summary>
    public enum Condition
    {
        numberOfUses, numberOfRooms, night, day, senityHigh, senityLow, staminaHigh, staminaLow, fullnesHigh, fullnesLow, hpHigh, hpLow
    }
    public GameObject iconPref;
    public List<Sprite> lvlSprites;
    public GameObject lvlIconPref;
    private Texts textsEditor;
    private Vector3 pickUpPose;
    private GameObject pick;
    public Vector3 cameraPoseOnClick; // for book thing
    private PlayerActiveSkills activeSkillsRef;
    public List<GameObject> skillsHudStartPose;
    public GameObject skillsFrame;
    public List<Condition> allConditions;
    public List<Sprite> conditionSprites;
    public List<CollectableInfo.Name> allCosts;
    public List<Sprite> costSprites;
    public int maxCostAmount;
    public Vector2 cooldwonMinMax;
    public Sprite cooldownSprite, perRoomdownSprite, toggableSprite, passiveSprite;
    public int maxPerRoomAmount;
    public Vector2 minMaxRoomsAmount, minMaxUsesAmount;
    /// <summary>
    /// -1 means no keyboard selection; lastSelectedCard is where stepping past either end of
    /// skillCards falls back to.
    /// </summary>
    private int selectedCard;
    private int lastSelectedCard;
    public ControlsSettings controls;
    /// <summary>
    /// Each flag holds whether its axis was past the threshold last frame, so a held key moves or
    /// accepts only once per press.
    /// </summary>
    private bool blockArrowUp, blockArrowDown, blockArrowRight;

    /// <summary>
    /// Copies the page's rolled condition, cost, cooldown, limits and symbol sprites onto the card
    /// and marks it veryRandomSkill, which keeps it from being a drop or accept target in Update.
    /// </summary>
    private void MakeAVeryRandomSkill(SkillCard card, SkillBookPage page)
    {
        card.veryRandomSkill = true;
        card.condition = page.condition;
        card.cost = page.cost;
        card.costAmount = page.costAmount;
        card.cooldown = page.cooldown;
        card.perRoomAmount = page.perRoomAmount;
        card.symbols[0].sprite = page.symbols[0];
        card.symbols[1].sprite = page.symbols[1];
        // Only pages with a third symbol fill the card's third symbol renderer.
        if (page.symbols.Count > 2) { card.symbols[2].sprite = page.symbols[2]; }
        card.UpText(1, card.costAmount);
        // Text slot 2 shows cooldown when the card's coolDown, copied from the page just before
        // this call, is 0, and perRoomAmount otherwise.
        card.UpText(2, (card.coolDown == 0 ? card.cooldown : card.perRoomAmount));
        card.numberOfRooms = page.numberOfRooms;
        card.numberOfUses = page.numberOfUses;
        card.GenerateDestription();
    }


	// Use this for initialization
	void Start ()
    {
        // Starts with nothing selected and the box hidden; the objects named "Text" and "player"
        // must already exist, or the GetComponent calls fail.
        selectedCard = lastSelectedCard = -1;
        Visible(false);
        textsEditor = GameObject.Find("Text").GetComponent<Texts>();
        activeSkillsRef = GameObject.Find("player").GetComponent<PlayerActiveSkills>();
    }

    public void Visible(bool vis) // for inware and maybe book too
    {
        skillsBox.active = vis;
        for (int i = 0; i < allSpritesOfBox.Count; i++)
        {
            // Destroyed renderers test false and are removed on the way. i-- makes the loop
            // revisit the index the next entry shifted into: with [a, gone, b] it removes index 1
            // and then handles b at index 1.
            if (allSpritesOfBox[i])
            { allSpritesOfBox[i].enabled = vis; }
            else
            { allSpritesOfBox.RemoveAt(i--); }
        }
        for (int i = 0; i < allMeshesOfBox.Count; i++)
        {
            if (allMeshesOfBox[i])
            {
                allMeshesOfBox[i].enabled = vis;
            }
            else { allMeshesOfBox.RemoveAt(i--); }
        }
        // Runs after the renderer loops so unlocked cards keep their first child's sprite hidden
        // even while the box is shown.
        HideXFromUncloked();
    }

    void HideXFromUncloked ()
    {
        for (int i = 0; i < skillCards.Count; i++)
        {
            if (skillCards[i].unlocked)
            {
                skillCards[i].gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
            }
        }
    }
	
    /// <summary>
    /// Unlocks the first still-locked card at or after index, passing index as the level, so only
    /// calls with index 0 give the card a level icon. If no card from index on is locked, nothing
    /// changes.
    /// </summary>
    public void UnlockSkillCard(PlayerSkills.Skill skill, int index)
    {
        for (int i = index; i < skillCards.Count; i++)
        {
            if (!skillCards[i].unlocked)
            {
                UnlockCard(skillCards[i], skill, index, false, 0);
                break;
            }
        }
    }
    /// <summary>
    /// When isntLvlPlox is true a level icon is made for any lvl using lvlSprites[trueLvl], and
    /// both icons lose their AddToSkillBox component; otherwise only lvl 0 gets an icon, showing
    /// lvlSprites[0].
    /// </summary>
    public void UnlockCard(SkillCard card, PlayerSkills.Skill skill, int lvl, bool isntLvlPlox, int trueLvl)
    {
        card.unlocked = true;
        card.skill = skill;

        // The icon sits 0.3 units above the card centre and is parented so it moves with the card.
        card.skillIcon = Instantiate(iconPref, card.transform.position + new Vector3(0, .3f), Quaternion.identity);
        card.skillIcon.GetComponent<SpriteRenderer>().sprite = gameObject.GetComponent<PlayerSkills>().GetIconPref(skill);
        card.skillIcon.transform.parent = card.gameObject.transform;

        if (lvl == 0 || isntLvlPlox) // minus any lvl + basic
        {
            card.lvlIcon = Instantiate(lvlIconPref, card.transform.position + new Vector3(0, -.5f), Quaternion.identity);
            card.lvlIcon.GetComponent<SpriteRenderer>().sprite = lvlSprites[(isntLvlPlox ? trueLvl : 0)];
            card.lvlIcon.transform.parent = card.gameObject.transform;
            if (isntLvlPlox)
            {
                Destroy(card.lvlIcon.GetComponent<AddToSkillBox>());
                Destroy(card.skillIcon.GetComponent<AddToSkillBox>());
            }
        }
        SkillBookPage page = gameObject.GetComponent<PlayerSkills>().GetSkillPage(skill);
        // A new list, so later edits to the card's description leave the page's list untouched.
        card.textDes = new List<string>();
        foreach (string s in page.textDes)
        { card.textDes.Add(s); }
        // The name is appended; textName is not cleared first.
        card.textName.Add(page.stringName);
        card.SetColor(page.color);
        card.activeSkill = page.activeSkill;
        card.coolDown = page.coolDown;
        card.veryRandomOne = page.veryRandomOne;
        if (card.veryRandomOne)
        {
            MakeAVeryRandomSkill(card, page);
            // Text meshes 1 and 2 are always registered with allMeshesOfBox and text 0 only for
            // counted conditions, so Visible shows the count just where it applies.
            for (int i = 1; i < 3; i++)
            {
                allMeshesOfBox.Add(card.GetComponent<SkillCard>().texts[i].GetComponent<MeshRenderer>()); // because of the global meshrenderer visibility optimization 
            }
            if (card.condition == SkillsBox.Condition.numberOfRooms || card.condition == SkillsBox.Condition.numberOfUses)
            {
                allMeshesOfBox.Add(card.GetComponent<SkillCard>().texts[0].GetComponent<MeshRenderer>());
            }
            card.GetComponent<SkillCard>().UpText();
        }
        // needed for lvl moves bellow highlights
        GameObject highlight = card.transform.GetChild(2).gameObject;
        // Re-parenting makes the highlight the last child, placing it after the icons created
        // above in child order.
        highlight.transform.parent = null;
        highlight.transform.parent = card.transform;
        card.Light();
        SkillHudUp();
    }

    void SkillHudUp()
    {
        skillsFrame.GetComponent<PleaceHolder>().CenterToPleaceHolder();
        // Shifts the frame 3 units left per unlocked card beyond the first: with 4 unlocked cards
        // the offset is (-4 + 1) * 3 = -9.
        skillsFrame.transform.position += new Vector3(-gameObject.GetComponent<PlayerSkills>().GetNumberOfUnclokedCards() + 1, 0, 0) * 3;
    }

    /// <summary>
    /// Swaps the card into the first prepared, unlocked slot that holds no skill, passing the
    /// card's position relative to the camera.
    /// </summary>
    void AutoPrepare(GameObject card)
    {
        for (int i = 0; i < skillCards.Count; i++)
        {
            if (skillCards[i].prepared && skillCards[i].unlocked && skillCards[i].skill == PlayerSkills.Skill.none)
            {
                RepleaceTwo(card, skillCards[i].gameObject, (card.transform.position - Camera.main.transform.position));
                break;
            }
        }
    }
    /// <summary>
    /// Returns the first card holding the skill, or null when none does.
    /// </summary>
    public SkillCard GetSkillCard (PlayerSkills.Skill skill)
    {
        for (int i = 0; i < skillCards.Count; i++)
        {
            if (skillCards[i].skill == skill) { return skillCards[i]; }
        }
        return null;
    }

	/// <summary>
	/// Unlights every card but the exception. Only the exception gets doNotInterupt, which stops
	/// Update from calling ShowName on it again on later hover ticks. Destroyed cards are dropped
	/// from skillCards.
	/// </summary>
	void UnlightAll (GameObject expection)
    {
        for (int i = 0; i < skillCards.Count; i++)
        {
            if (skillCards[i])
            {
                if (skillCards[i].gameObject != expection)
                {
                    skillCards[i].UnLight();
                    skillCards[i].doNotInterupt = false;
                }
                else { skillCards[i].doNotInterupt = true; }
            }
            else { skillCards.RemoveAt(i--); }
        }
    }

    /// <summary>
    /// Appends list2 onto list1 in place; list2 is unchanged.
    /// </summary>
    public void ConnectStringLists (List<string> list1, List<string> list2)
    {
        foreach(string s in list2)
        {
            list1.Add(s);
        }
    }

    void Update ()
    {
        #region Input
        if (skillsBox.active)
        {
            if (Input.GetAxis(controls.textMoveC) < -.1 && !blockArrowDown) // arrow down
            {
                // Steps forward past locked cards; running off the end jumps back to
                // lastSelectedCard. With 4 cards and card 3 selected, pressing down keeps card 3.
                // If lastSelectedCard is -1, the loop ends with no selection.
                do
                {
                    if (++selectedCard >= skillCards.Count)
                    { selectedCard = lastSelectedCard; }
                } while (selectedCard >= 0 && !skillCards[selectedCard].unlocked);
                lastSelectedCard = selectedCard;
            }
            else if (Input.GetAxis(controls.textMoveC) > .1 && !blockArrowUp)
            {
                do
                {
                    // Going below 0 picks card 0 if it is unlocked, and otherwise falls back to
                    // lastSelectedCard.
                    if (--selectedCard < 0)
                    {
                        selectedCard = skillCards[0].unlocked ? 0 : lastSelectedCard;
                    }
                } while (selectedCard >= 0 && !skillCards[selectedCard].unlocked);
                lastSelectedCard = selectedCard;
            }
            else if (Input.GetAxis(controls.textAcceptC) > .1 && !blockArrowRight && selectedCard >= 0)
            {
                SkillCard selCard = skillCards[selectedCard];
                SkillCard lastCard = skillCards[0];
                bool success = false;

                if (selCard.activeSkill)
                {
                    // A prepared card searches all of skillCards, an unprepared one only the last
                    // five entries. The target is the first unlocked, active card that is not very
                    // random, or any chooseBox.
                    for (int i = (skillCards[selectedCard].prepared ? 0 : skillCards.Count - 5); i < skillCards.Count; ++i)
                    {
                        if ((skillCards[i].unlocked && !skillCards[i].veryRandomSkill && skillCards[i].activeSkill) || skillCards[i].chooseBox)
                        {
                            lastCard = skillCards[i];
                            success = true;
                            break;
                        }
                    }
                    if (success)
                    {
                        // basePose is passed as the selected card's start position.
                        RepleaceTwo(selCard.gameObject, lastCard.gameObject, selCard.basePose);
                    }
                }
            }
        }
        // These flags update every frame, whether or not the box is shown, so a press held while
        // the box opens is not acted on.
        if (Input.GetAxis(controls.textMoveC) > .1)
        { blockArrowUp = true; }
        else { blockArrowUp = false; }
        if (Input.GetAxis(controls.textMoveC) < -.1)
        { blockArrowDown = true; }
        else { blockArrowDown = false; }
        if (Input.GetAxis(controls.textAcceptC) > .1)
        { blockArrowRight = true; }
        else { blockArrowRight = false; }
        #endregion
        // Re-lights the keyboard selection every frame, which restores it after the hover branch
        // below unlights all cards; any negative value is normalised to -1.
        if (selectedCard >= 0)
        { skillCards[selectedCard].Light(); }
        else { selectedCard = -1; }
        // Hover checks run only when hoverTimer has expired, at most once per Buffs.hoverDuration
        // seconds.
        if (hoverTimer < Time.time)
        {
            // A zero direction makes this a point test at the mouse's world position.
            RaycastHit2D ray = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (ray.collider != null && ray.collider.gameObject.tag == "bar")
            {
                print("bar");
                barText.text = ray.collider.gameObject.GetComponent<CollectableRef>().text;
            }
            else
            {
                barText.text = string.Empty;
            }
            // Hover lighting needs an unlocked card with a skill and a visible renderer; all other
            // cards are then unlit.
            if (ray.collider != null && ray.collider.gameObject.tag == "skill" && ray.collider.gameObject.GetComponent<SkillCard>().unlocked && ray.collider.gameObject.GetComponent<SkillCard>().skill != PlayerSkills.Skill.none && ray.collider.gameObject.GetComponent<SpriteRenderer>().enabled)
            {
                ray.collider.gameObject.GetComponent<SkillCard>().Light();
                if (!ray.collider.gameObject.GetComponent<SkillCard>().doNotInterupt)
                { ray.collider.gameObject.GetComponent<SkillCard>().ShowName(); }
                UnlightAll(ray.collider.gameObject);
            }
            else
            {
                // With no valid card under the mouse every card is unlit, the keyboard selection
                // included until the next frame.
                for (int i = 0; i < skillCards.Count; i++)
                {
                    skillCards[i].UnLight();
                }
            }
            hoverTimer = Time.time + GetComponent<Buffs>().hoverDuration;
        }
        #region clicking
        if (Input.GetMouseButtonDown(0))
        {
            cameraPoseOnClick = Camera.main.transform.position; // for book saving
            Vector3 mousePose = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            RaycastHit2D ray = Physics2D.Raycast(mousePose, Vector2.zero);
            // A click on a card shows its description if the card is unlocked, holds a skill and
            // is visible. Active-skill cards are also picked up for dragging whether or not that
            // holds.
            if (ray.collider != null && ray.collider.gameObject.GetComponent<SkillCard>() != null)
            {
                GameObject pickTemp = ray.collider.gameObject;
                if (pickTemp.GetComponent<SkillCard>().unlocked && pickTemp.GetComponent<SkillCard>().skill != PlayerSkills.Skill.none && pickTemp.GetComponent<SpriteRenderer>().enabled)
                {
                    pickTemp.GetComponent<SkillCard>().ShowDescript();
                }
                if (pickTemp.GetComponent<SkillCard>().activeSkill)
                {
                    // Stores the offset from the camera and sets the card's mouseClickPose and
                    // update flag. Its collider is turned off so the release raycast hits whatever
                    // lies beneath the dragged card, and a new placeholder records where the card
                    // came from.
                    pickUpPose = pickTemp.transform.position - Camera.main.transform.position;
                    pickTemp.GetComponent<SkillCard>().mouseClickPose = mousePose;
                    pickTemp.GetComponent<SkillCard>().update = true;
                    pickTemp.GetComponent<BoxCollider2D>().enabled = false;
                    pick = pickTemp;
                    pick.GetComponent<PleaceHolder>().MakeNewPleaceHolder();
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // When the release point hits no collider, ray.collider is null and reading it throws.
            // The catch then restores the picked card's collider and update flag and sends it back
            // to its placeholder.
            try
            {
                RaycastHit2D ray = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                GameObject skill = ray.collider.gameObject;
                bool replaced = false;
                if (pick) // a dumby check to have the error caught as a card in the description video 
                {
                    pick.GetComponent<SkillCard>().update = false;
                    pick.GetComponent<BoxCollider2D>().enabled = true;
                } 
                if (skill.tag == "skill")
                {
                    // A prepared card may land only on an active-skill card, and the target must
                    // be unlocked and not very random.
                    if (!pick.GetComponent<SkillCard>().prepared || skill.GetComponent<SkillCard>().activeSkill)
                    {
                        if (skill.GetComponent<SkillCard>().unlocked && !skill.GetComponent<SkillCard>().veryRandomSkill)
                        {
                            // The swap goes ahead if the dragged card is already prepared, the
                            // player holds costAmount of its cost, or the target is a chooseBox.
                            if (pick.GetComponent<SkillCard>().prepared ||
                               (gameObject.GetComponent<MainGameLoop>().player.GetComponent<PlayerNeeds>().DoesItHasThatMuchOf(pick.GetComponent<SkillCard>().cost,pick.GetComponent<SkillCard>().costAmount))
                               || skill.GetComponent<SkillCard>().chooseBox)
                            {
                                RepleaceTwo(pick, skill, pickUpPose);
                                replaced = true;
                            }
                        }
                    }
                }
                // A drop that did not swap returns the card to the placeholder it was lifted from.
                if (pick && !replaced)
                {
                    pick.GetComponent<PleaceHolder>().CenterToPleaceHolder();
                }
            }
            catch { if (pick) { pick.GetComponent<SkillCard>().update = false; pick.GetComponent<BoxCollider2D>().enabled = true; pick.GetComponent<PleaceHolder>().CenterToPleaceHolder(); } }
            pick = null;
        }
        #endregion                                                        
    }

    /// <summary>
    /// Dropping onto a chooseBox first raises the dragged skill's level and clears the Action
    /// queue. Each card then centres on the other's placeholder and records a fresh one there, so
    /// the pair trade places.
    /// </summary>
    void RepleaceTwo(GameObject card1, GameObject card2, Vector3 card1Pose)
    {
        if (card2.GetComponent<SkillCard>().chooseBox == true)
        {
            gameObject.GetComponent<PlayerSkills>().LevelSkill(card1.GetComponent<SkillCard>().skill);
            gameObject.GetComponent<Action>().actionsQueaue.Clear();
        }
        card1.GetComponent<PleaceHolder>().CenterToPleaceHolder(card2);
        card2.GetComponent<PleaceHolder>().CenterToPleaceHolder(card1);
        card1.GetComponent<PleaceHolder>().MakeNewPleaceHolder();
        card2.GetComponent<PleaceHolder>().MakeNewPleaceHolder();
        // CheckPrepared is tried with card2 as the slot first and, only if card2 was not prepared,
        // the other way round, so the prepared flag can move in either direction.
        if (!CheckPrepared(card1, card2))
        {
            CheckPrepared(card2, card1);
        }
    }

    public void RepleaceTwo(GameObject card1, GameObject card2)
    {
        // Uses card1's current world position as its start position.
        RepleaceTwo(card1, card2, card1.transform.position);
    }

    bool CheckPrepared(GameObject card1, GameObject card2)
    {
        // Returns true whenever card2 is prepared. The flag moves only when card1 was unprepared;
        // two prepared cards just trade places. The ability list is rebuilt in both cases.
        if (card2.GetComponent<SkillCard>().prepared)
        {
            if (!card1.GetComponent<SkillCard>().prepared)
            {
                card2.GetComponent<SkillCard>().prepared = false;
                card1.GetComponent<SkillCard>().prepared = true; // prepared happens here
                if (card2.GetComponent<SkillCard>().chooseBox == false)
                { PrepareEvent(card1.GetComponent<SkillCard>(), card2.GetComponent<SkillCard>().index); }
                else // for chhosing leveles after lvl up
                {
                    card1.GetComponent<SkillCard>().eve.RepleaceText(card1.GetComponent<SkillCard>().textName);
                    // For a chooseBox, the first text line becomes the skill name plus " lvl N!".
                    // N is read from PlayerSkills after LevelSkill ran in RepleaceTwo.
                    card1.GetComponent<SkillCard>().eve.text[0] += " lvl " + gameObject.GetComponent<PlayerSkills>().GetSkillLevel(card1.GetComponent<SkillCard>().skill) + "!";
                    card1.GetComponent<SkillCard>().Show();
                    gameObject.GetComponent<Action>().actionsQueaue.Clear();
                }
            }
            UpPlayerActiveAbilities();
            return true;
        }
        return false;
    }
    /// <summary>
    /// Tells the player's PlayerActiveSkills about the prepared skill, then fills or clears
    /// hudCards[prepIndex]. In both branches, any earlier HUD card in that slot is removed from
    /// skillCards and destroyed.
    /// </summary>
    void PrepareEvent (SkillCard card, int prepIndex)
    {
        // spawn a skillHud 
        gameObject.GetComponent<MainGameLoop>().player.GetComponent<PlayerActiveSkills>().OnPrepare(card.skill);
        if (card.veryRandomOne)
        {
            gameObject.GetComponent<MainGameLoop>().camera.GetComponent<AudioSourcer>().Play(16);
            gameObject.GetComponent<MainGameLoop>().tutorial.InitTut(Tutorial.EventName.OnPreparingSkill, 0);
            if (hudCards[prepIndex]) // desable unchoosen one
            {
                skillCards.Remove(hudCards[prepIndex]);
                Destroy(hudCards[prepIndex].gameObject);
                hudCards[prepIndex] = null;
            }
            // Charges twice the card's cost: a costAmount of 3 passes -6 to PlayerNeeds.Add.
            gameObject.GetComponent<MainGameLoop>().player.GetComponent<PlayerNeeds>().Add(card.cost, -card.costAmount * 2);
            card.index = prepIndex;
            card.eve.RepleaceText(card.textName);
            card.eve.text[0] += " - Activated";
            card.Show();
            // The HUD copy is a clone of the card placed at the slot's start pose and scaled to
            // 1.4. Its activeSkill is turned off, so clicking it never starts a drag.
            GameObject newCard = Instantiate(card.gameObject, skillsHudStartPose[prepIndex].transform.position, Quaternion.identity);
            newCard.transform.parent = skillsHudStartPose[prepIndex].transform;
            float scale = 1.4f;
            newCard.transform.localScale = new Vector3(scale, scale, scale);
            newCard.GetComponent<SkillCard>().activeSkill = false;
            if (newCard.GetComponent<SkillCard>().condition == Condition.numberOfUses || newCard.GetComponent<SkillCard>().condition == Condition.numberOfRooms)
            {
                for (int i = 0; i < 3; i++) //  for living box uses
                {
                    newCard.GetComponent<SkillCard>().texts[i].GetComponent<MeshRenderer>().enabled = true;
                }
                newCard.GetComponent<SkillCard>().UpText();
            }
            hudCards[prepIndex] = newCard.GetComponent<SkillCard>();
        }
        else
        {
            if (hudCards[prepIndex])
            {
                skillCards.Remove(hudCards[prepIndex]);
                Destroy(hudCards[prepIndex].gameObject);
                hudCards[prepIndex] = null;
            }
        }
    }

    /// <summary>
    /// Rebuilds the player's abilities from the prepared flags, in skillCards order.
    /// </summary>
    void UpPlayerActiveAbilities ()
    {
        activeSkillsRef.abilities.Clear();
        for (int i = 0; i < skillCards.Count; i++)
        {
            if (skillCards[i].prepared) { activeSkillsRef.abilities.Add(skillCards[i].skill); }
        }
    }

    /// <summary>
    /// Cooldowns are ticked before conditions are checked, so a card is updated even on the call
    /// that destroys it.
    /// </summary>
    public void UpPreparedSkills()
    { 
        //check cooldowns
        UpCoolDowns();
        // destrrooy those that conds are broken!:
        CheckSkillCondition();
    }

    /// <summary>
    /// A filled HUD slot whose condition fails is unprepared in PlayerSkills by its slot index, and
    /// its card object is destroyed.
    /// </summary>
    private void CheckSkillCondition()
    {
        for (int i = 0; i < hudCards.Length; i++)
        {
            SkillCard card = hudCards[i];
            if (card && !IsThisCondFullfilled(card.condition, card))
            {
                gameObject.GetComponent<PlayerSkills>().UnPrepare(i);
                Destroy(card.gameObject);
            }
        }
    }
    /// <summary>
    /// senityLow needs the insain buff rather than the absence of sad, so with sad but not insain
    /// both senity conditions fail. hpHigh needs 100 percent health or more, hpLow less than 50.
    /// Counted conditions hold while the counter is below its limit: numberOfUses 3 holds for
    /// usesNote 0 to 2. Values outside the enum return true.
    /// </summary>
    private bool IsThisCondFullfilled(Condition cond, SkillCard card)
    {
        switch (cond)
        {
            case Condition.day:
                return !gameObject.GetComponent<Buffs>().DoesItHasBuff(Buffs.Name.feerOfTheDark);
            case Condition.night:
                return gameObject.GetComponent<Buffs>().DoesItHasBuff(Buffs.Name.feerOfTheDark);
            case Condition.fullnesHigh:
                return !gameObject.GetComponent<Buffs>().DoesItHasBuff(Buffs.Name.hungry);
            case Condition.fullnesLow:
                return gameObject.GetComponent<Buffs>().DoesItHasBuff(Buffs.Name.hungry);
            case Condition.senityHigh:
                return !gameObject.GetComponent<Buffs>().DoesItHasBuff(Buffs.Name.sad);
            case Condition.senityLow:
                return gameObject.GetComponent<Buffs>().DoesItHasBuff(Buffs.Name.insain);
            case Condition.staminaHigh:
                return !gameObject.GetComponent<Buffs>().DoesItHasBuff(Buffs.Name.sleepy);
            case Condition.staminaLow:
                return gameObject.GetComponent<Buffs>().DoesItHasBuff(Buffs.Name.sleepy);
            case Condition.hpHigh:
                return gameObject.GetComponent<MainGameLoop>().player.GetComponent<Death>().GetPercentOfLive() >= 100;
            case Condition.hpLow:
                return gameObject.GetComponent<MainGameLoop>().player.GetComponent<Death>().GetPercentOfLive() < 50;
            case Condition.numberOfRooms:
                return card.roomsChangeLiveTime < card.numberOfRooms;
            case Condition.numberOfUses:
                return card.usesNote < card.numberOfUses;
        }
        return true;
    }


    /// <summary>
    /// Ticks the cooldown of every filled HUD slot.
    /// </summary>
    private void UpCoolDowns()
    {
        foreach (SkillCard card in hudCards)
        {
            if (card) { card.UpCoolDown(); }
        }
    }
}
