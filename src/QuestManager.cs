/*
 * Runs a three-slot quest board whose quest state is kept in PlayerPrefs, so active quests and
 * their goals persist between sessions. QuestRandomlariDagit gives every inactive slot a quest
 * type index that differs from the other two slots. The three GorevKontrolQuest methods then
 * create a goal and reward factor for each new quest, read the progress counter that matches its
 * type, and set that slot's slider, labels and claim button while counting the finished quests.
 * That count drives the notification badge, and at startup QuestCheck uses it to open the quest
 * screen directly when something can be claimed. Each GetReward method pays goal times factor in
 * gold, marks its slot inactive and reruns the whole assignment and check pass.
 */
using UnityEngine;

public class QuestManager : MonoBehaviour
{
    [Header("Refrences")] 
    public GameObject hangarPerde;
    /// <summary>
    /// Badge object that QuestRandomlariDagit shows only when at least one slot is complete;
    /// bildirimText then starts with that count.
    /// </summary>
    public GameObject bildirimGO;
    public UILabel bildirimText; 
    /// <summary>
    /// One completed/not-completed icon pair shared by all three slots, not one pair per slot, so
    /// the order in which the slots are checked decides what it ends up showing.
    /// </summary>
    public GameObject questCompleted;
    public GameObject questNotCompleted;

    /// <summary>
    /// The two screens are swapped by QuestEkraniAc, QuestEkraniKapa and QuestCheck; each is
    /// expected to carry a TweenScale component that is restarted whenever that screen is shown.
    /// </summary>
    public GameObject girisEkrani;
    public GameObject questEkrani;

    /// <summary>
    /// The digit suffix ties each widget to a slot: widgets ending in 0 are written only by
    /// GorevKontrolQuest0, those ending in 1 by GorevKontrolQuest1, and so on.
    /// </summary>
    public UISlider questSlider0,questSlider1,questSlider2;
    public UILabel sliderText0,sliderText1,sliderText2;
    public UILabel odulText0,odulText1,odulText2;
    public UILabel questAciklama0,questAciklama1,questAciklama2;
    
    /// <summary>
    /// Indexed by quest type: entry 0 supplies the kill array, 1 killDouble, 2 killTriple, 3 win, 4
    /// headshot and 5 damage, and each of those arrays is read at indices 0 to 2, so each needs at
    /// least three values.
    /// </summary>
    public QuestObject[] questObjeleri; 

    /// <summary>
    /// For each slot, either the claim button or the progress group is active, never both; the
    /// check methods set the pair together.
    /// </summary>
    public GameObject getButton0,getButton1,getButton2;
    public GameObject questProgress0,questProgress1,questProgress2;
    
    /// <summary>
    /// In-memory copies of the "Qactive0".."Qactive2" keys, where 1 means the slot holds a quest;
    /// the code reloads them from PlayerPrefs before each decision rather than trusting these
    /// fields.
    /// </summary>
    private bool questActive0,questActive1,questActive2 ;
    private int randomInt;
    
    /// <summary>
    /// Goal per slot, loaded from "QuestGoal0".."QuestGoal2"; paired with odul0..odul2, the payout
    /// is (int)(goal * odul).
    /// </summary>
    private int goalInt0,goalInt1,goalInt2;

    /// <summary>
    /// Values last read from the PlayerPrefs counter keys "Kill", "killDouble_Count",
    /// "killTriple_Count", "win_Count" and "headshot_Count" and "damage_Count"; a check method
    /// overwrites the key with 0 when it creates a quest of that type.
    /// </summary>
    private int kill_count, killAtMap_count, killDouble_count, killTriple_count, win_count, winAtMap_count, headshot_count, damage_count;
    
    private float odul0,odul1,odul2;
    private int questType;
    
    /// <summary>
    /// random0..random2 hold each slot's quest type index, and the check methods act only on 0 to
    /// 5. tamamlananGorevSayisi counts the slots whose counter reached the goal during the latest
    /// check pass.
    /// </summary>
    private int random0,random1, random2,tamamlananGorevSayisi;

    string mapName = "Snow!";

    /// <summary>
    /// Sets the not-completed icon first, runs the assignment and check pass that fills
    /// tamamlananGorevSayisi, and only then calls QuestCheck, which reads that count.
    /// </summary>
    private void Start()
    {
        QuestIconKapa();
        QuestRandomlariDagit();
     
        // Reads slot 0's persisted factor and goal again; GorevKontrolQuest0 has already loaded
        // these same keys during the pass above.
        odul0 = PlayerPrefs.GetFloat("QuestGoal0odul", 0f);
        goalInt0 = PlayerPrefs.GetInt("QuestGoal0", 0);
      
        // Must stay after QuestRandomlariDagit, because before that pass tamamlananGorevSayisi is
        // still 0 and the screen would never open on launch.
        QuestCheck();
        
    }

    /// <summary>
    /// Opens the quest screen without a click sound when any quest is claimable; with a count of 0
    /// it changes nothing and the entry screen stays as it was.
    /// </summary>
    void QuestCheck()
    {
        if (tamamlananGorevSayisi>0)
        {
            
            girisEkrani.SetActive(false);
            questEkrani.SetActive(true);
            questEkrani.GetComponent<TweenScale>().enabled = true;
            questEkrani.GetComponent<TweenScale>().ResetToBeginning();
            hangarPerde.SetActive(true);

        }
       
    }
    
    /// <summary>
    /// Keeps slots that still hold a quest and draws a new type index for the others, then
    /// refreshes all three slots and the badge. It is called once at startup and again after every
    /// reward claim.
    /// </summary>
    void  QuestRandomlariDagit()
    {
       // Active flags and persisted types are loaded first, so active slots keep their type and
       // new draws can avoid the types those slots already use.
       questActive0 = PlayerPrefs.GetInt("Qactive0", 0) ==1 ;
       questActive1 = PlayerPrefs.GetInt("Qactive1", 0) ==1 ;
       questActive2 = PlayerPrefs.GetInt("Qactive2", 0) ==1 ;

       random0 = PlayerPrefs.GetInt("QuestType0", 0);
       random1 = PlayerPrefs.GetInt("QuestType1", 0);
       random2 = PlayerPrefs.GetInt("QuestType2", 0);


       // Draws until the index differs from both other slots. For example, with random1 = 2 and
       // random2 = 4, a draw of 2 is rejected and a draw of 5 is kept. The upper bound of the int
       // Random.Range is exclusive, so results run from 0 to questObjeleri.Length - 1.
       if (!questActive0)
       {
            random0 = Random.Range(0,questObjeleri.Length);
            while ( random0 == random1 ||  random0 == random2)
            {
                random0 = Random.Range(0,questObjeleri.Length);
            }
       }
        
        
       // Compared against random0 as it now stands, so a fresh pick for slot 0 above is already
       // taken into account.
       if (!questActive1)
       {
            random1 = Random.Range(0,questObjeleri.Length);
            while ( random1 == random0 ||  random1 == random2)
            {
                random1 = Random.Range(0,questObjeleri.Length);
            }
       }
       
       // The last pick avoids both final values of slots 0 and 1. After the three steps all three
       // type indices are therefore distinct, which also means no two slots ever reset or read the
       // same counter key.
       if (!questActive2)
       {
            random2 = Random.Range(0,questObjeleri.Length);
            while ( random0 == random2 ||  random1 == random2)
            {
                random2 = Random.Range(0,questObjeleri.Length);
            }
       }


       // The count and the shared completed icon are rebuilt from scratch by the three checks
       // below. Without this reset, every claim or refresh would add to the previous total, and a
       // claimed quest would leave the icon shown.
       tamamlananGorevSayisi = 0;
       QuestIconKapa();
      
       // Slot 0 is checked first because only its kill and double-kill incomplete branches reset
       // the shared icon; running them before slots 1 and 2 keeps a completed icon set by those
       // slots from being undone.
       GorevKontrolQuest0();
       GorevKontrolQuest1();
       GorevKontrolQuest2();

       // The badge and its text follow from the count just rebuilt; for example, two finished
       // slots show the badge with text starting "2".
       if (tamamlananGorevSayisi>0)
       {
           bildirimGO.SetActive(true);
           bildirimText.text = ""+tamamlananGorevSayisi + " 奖励";
       }
       else
       {
           bildirimGO.SetActive(false);
       }


    }

    /// <summary>
    /// Pays out slot 0 and starts a new quest there. getButton0 is activated only while slot 0's
    /// counter is at or past its goal.
    /// </summary>
    public void GetReward0()
    {
        SoundController.Static.PlayClickSound();
        
        // Goal and factor are reread from PlayerPrefs so the payout uses the persisted quest, not
        // whatever the fields last held.
        odul0 = PlayerPrefs.GetFloat("QuestGoal0odul", 0f);
        goalInt0 = PlayerPrefs.GetInt("QuestGoal0", 0);

        // The product is truncated toward zero: a goal of 15 with a factor of 2.5 gives 37.5,
        // which becomes 37 gold, matching the amount shown in odulText0.
        int odulToplam = (int)(goalInt0 * odul0);
        
        CoinController.Static.AddGold(odulToplam);
        // Clearing the flag before the pass makes QuestRandomlariDagit draw a new type for this
        // slot, and GorevKontrolQuest0 then creates a new goal and zeroes that type's counter.
        PlayerPrefs.SetInt("Qactive0",0);
        QuestRandomlariDagit();
    }
    
    /// <summary>
    /// Same payout and restart as GetReward0, using slot 1's keys.
    /// </summary>
    public void GetReward1()
    {
        SoundController.Static.PlayClickSound();
        
        odul1 = PlayerPrefs.GetFloat("QuestGoal1odul", 0f);
        goalInt1 = PlayerPrefs.GetInt("QuestGoal1", 0);

        // Same truncating formula as odulText1, so the displayed and granted amounts agree.
        int odulToplam =(int) (goalInt1 * odul1);
        
        CoinController.Static.AddGold(odulToplam);
        // Clearing "Qactive1" before the pass is what lets this slot be refilled with a new type
        // and a new goal.
        PlayerPrefs.SetInt("Qactive1",0);
        QuestRandomlariDagit();
    }
    
    /// <summary>
    /// Same payout and restart as GetReward0, using slot 2's keys.
    /// </summary>
    public void GetReward2()
    {
        SoundController.Static.PlayClickSound();
        
        odul2 = PlayerPrefs.GetFloat("QuestGoal2odul", 0f);
        goalInt2 = PlayerPrefs.GetInt("QuestGoal2", 0);

        // Truncating cast, e.g. 8 * 1.75 = 14.0 gives exactly 14.
        int odulToplam = (int)(goalInt2 * odul2);
        
        CoinController.Static.AddGold(odulToplam);
        // Clearing "Qactive2" before the pass lets slot 2 receive a new type and have that type's
        // counter reset.
        PlayerPrefs.SetInt("Qactive2",0);
        QuestRandomlariDagit();
    }

    /// <summary>
    /// Switches the shared icon to completed; any one finished slot is enough to call it during a
    /// pass.
    /// </summary>
    void QuestIconAc()
    {
        questCompleted.SetActive(true);
        questNotCompleted.SetActive(false);
    }
    
    /// <summary>
    /// Shows the not-completed icon. Start and QuestRandomlariDagit use it to set the default state
    /// before the checks run.
    /// </summary>
    void QuestIconKapa()
    {
        questCompleted.SetActive(false);
        questNotCompleted.SetActive(true);
    }

    #region Quest_Kontrolleri
    /// <summary>
    /// Each branch handles one type index: if the slot is inactive it creates and persists a quest,
    /// then it reloads goal, factor and counter from PlayerPrefs and draws the slot as either
    /// claimable or in progress. An index outside 0 to 5 matches no branch and leaves slot 0's
    /// widgets and the count untouched.
    /// </summary>
    public void GorevKontrolQuest0()
    {
        // Type 0 tracks the "Kill" counter against a goal from questObjeleri[0].kill.
        if (random0 == 0)
        {   
            // Reread from PlayerPrefs, since a GetReward call may have cleared the flag after this
            // field was last set.
            questActive0 = PlayerPrefs.GetInt("Qactive0", 0) == 1;
            
            if (!questActive0)
            {
                // Creating a quest persists its type, goal, factor and active flag together, then
                // zeroes the matching counter so progress counts only from this point.
                PlayerPrefs.SetInt("QuestType0",0);
                // The int Random.Range(0,3) returns 0, 1 or 2, so the goal is one of the first
                // three entries of the kill array.
                goalInt0 = questObjeleri[0].kill[Random.Range(0,3)];
                PlayerPrefs.SetInt("QuestGoal0", goalInt0);

                odul0 = questObjeleri[0].odul;
                PlayerPrefs.SetFloat("QuestGoal0odul", odul0);

                PlayerPrefs.SetInt("Qactive0",1);
                PlayerPrefs.SetInt("Kill", 0);
            }
            // Read back from PlayerPrefs in both cases, so a newly created quest and a resumed one
            // are displayed the same way.
            kill_count = PlayerPrefs.GetInt("Kill",0);
            goalInt0 = PlayerPrefs.GetInt("QuestGoal0", 0);
            odul0 = PlayerPrefs.GetFloat("QuestGoal0odul", 0f);

            // Uses the same formula as GetReward0, e.g. factor 2 and goal 20 show +40.
            odulText0.text = "+" + (int)(odul0 * goalInt0) + " 钻石";
            // The comparison is >=, so overshooting the goal still counts as complete and adds
            // exactly one to tamamlananGorevSayisi.
            if (kill_count >= goalInt0)
            {
                tamamlananGorevSayisi++;
                QuestIconAc();
                getButton0.SetActive(true);
                questProgress0.SetActive(false);
            }
            else
            { 
                // Explicitly resets the shared icon, so an incomplete slot 0 clears any icon state
                // left over from before this pass.
                questCompleted.SetActive(false);
                questNotCompleted.SetActive(true);
                
                // The float cast avoids integer division: 3 of 10 kills gives a slider value of
                // 0.3 instead of 0.
                questSlider0.value = (float)kill_count/goalInt0;
                sliderText0.text = kill_count + "/" + goalInt0;
                getButton0.SetActive(false);
                questProgress0.SetActive(true);
            }
            
            questAciklama0.text = "消灭 " + goalInt0 + " 敌人 !";
        }
      
        else if (random0 == 1)
        {
              
            // Type 1 tracks "killDouble_Count" against a goal from questObjeleri[1].killDouble.
            questActive0 = PlayerPrefs.GetInt("Qactive0", 0) == 1;
            if (!questActive0)
            {
                PlayerPrefs.SetInt("QuestType0",1);
                goalInt0 = questObjeleri[1].killDouble[Random.Range(0,3)];
                PlayerPrefs.SetInt("QuestGoal0", goalInt0);

                odul0 = questObjeleri[1].odul;
                PlayerPrefs.SetFloat("QuestGoal0odul", odul0);
                
                PlayerPrefs.SetInt("Qactive0",1);
                // Zeroing here cannot wipe another slot's progress, because QuestRandomlariDagit
                // never gives two slots the same type.
                PlayerPrefs.SetInt("killDouble_Count", 0);
            }
            
            killDouble_count = PlayerPrefs.GetInt("killDouble_Count",0);
            goalInt0 = PlayerPrefs.GetInt("QuestGoal0", 0);
            odul0 = PlayerPrefs.GetFloat("QuestGoal0odul", 0f);

            odulText0.text = "+" + (int)(odul0 * goalInt0) + " 钻石";
            
            // Same >= completion rule as the kill branch, using the double-kill counter.
            if (killDouble_count >= goalInt0)
            {
                tamamlananGorevSayisi++;
                QuestIconAc();
                getButton0.SetActive(true);
                questProgress0.SetActive(false);
            }
            else
            {
                questCompleted.SetActive(false);
                questNotCompleted.SetActive(true);
                
                questSlider0.value = (float)killDouble_count/goalInt0;
                sliderText0.text = killDouble_count + "/" + goalInt0;
               
                getButton0.SetActive(false);
                questProgress0.SetActive(true);
            }
            
         
            
            questAciklama0.text = "" + goalInt0 + " 双杀！";
                
        }   
        else if (random0 == 2)
        {
                
            // Type 2 tracks "killTriple_Count" against a goal from questObjeleri[2].killTriple.
            questActive0 = PlayerPrefs.GetInt("Qactive0", 0) == 1;
            if (!questActive0)
            {
                PlayerPrefs.SetInt("QuestType0",2);
                goalInt0 = questObjeleri[2].killTriple[Random.Range(0,3)];
                PlayerPrefs.SetInt("QuestGoal0", goalInt0);

                odul0 = questObjeleri[2].odul;
                PlayerPrefs.SetFloat("QuestGoal0odul", odul0);

                PlayerPrefs.SetInt("Qactive0",1);
                PlayerPrefs.SetInt("killTriple_Count", 0);
            }
            
            killTriple_count = PlayerPrefs.GetInt("killTriple_Count",0);
            goalInt0 = PlayerPrefs.GetInt("QuestGoal0", 0);
            odul0 = PlayerPrefs.GetFloat("QuestGoal0odul", 0f);

            odulText0.text = "+" + (int)(odul0 * goalInt0) + " 钻石";
            
            if (killTriple_count >= goalInt0)
            {
                tamamlananGorevSayisi++;
                QuestIconAc();
                getButton0.SetActive(true);
                questProgress0.SetActive(false);
            }
            else
            {
                
                // This branch only sets the slider, text and button state; it leaves the shared
                // icon as it already is.
                questSlider0.value = (float)killTriple_count/goalInt0;
                sliderText0.text = killTriple_count + "/" + goalInt0;
                getButton0.SetActive(false);
                questProgress0.SetActive(true);
            }
            
           
           
            questAciklama0.text = " " + goalInt0 + " 三杀！";
        }
        else if (random0 == 3)
        {
            // Type 3 tracks "win_Count" against a goal from questObjeleri[3].win.
            questActive0 = PlayerPrefs.GetInt("Qactive0", 0) == 1;
            if (!questActive0)
            {
                PlayerPrefs.SetInt("QuestType0",3);
                goalInt0 = questObjeleri[3].win[Random.Range(0,3)];
                PlayerPrefs.SetInt("QuestGoal0", goalInt0);

                odul0 = questObjeleri[3].odul;
                PlayerPrefs.SetFloat("QuestGoal0odul", odul0);

                PlayerPrefs.SetInt("Qactive0",1);
                PlayerPrefs.SetInt("win_Count", 0);
            }
            
            win_count = PlayerPrefs.GetInt("win_Count",0);
            goalInt0 = PlayerPrefs.GetInt("QuestGoal0", 0);
            odul0 = PlayerPrefs.GetFloat("QuestGoal0odul", 0f);

            odulText0.text = "+" + (int)(odul0 * goalInt0) + " 钻石";
            
            if (win_count >= goalInt0)
            {
                tamamlananGorevSayisi++;
                QuestIconAc();
                getButton0.SetActive(true);
                questProgress0.SetActive(false);
            }
            else
            {
               
                // Progress fraction: for example, 1 win of 3 gives about 0.333.
                questSlider0.value = (float)win_count/goalInt0;
                sliderText0.text = win_count + "/" + goalInt0;
                getButton0.SetActive(false);
                questProgress0.SetActive(true);
            }
            
           

            questAciklama0.text = " " + goalInt0 + " 场胜利！";
        }
        
        else if (random0 == 4)
        {
            // Type 4 tracks "headshot_Count" against a goal from questObjeleri[4].headshot.
            questActive0 = PlayerPrefs.GetInt("Qactive0", 0) == 1;
            if (!questActive0)
            {
                PlayerPrefs.SetInt("QuestType0",4);
                goalInt0 = questObjeleri[4].headshot[Random.Range(0,3)];
                PlayerPrefs.SetInt("QuestGoal0", goalInt0);

                odul0 = questObjeleri[4].odul;
                PlayerPrefs.SetFloat("QuestGoal0odul", odul0);

                PlayerPrefs.SetInt("Qactive0",1);
                PlayerPrefs.SetInt("headshot_Count", 0);
            }
            
            headshot_count = PlayerPrefs.GetInt("headshot_Count",0);
            goalInt0 = PlayerPrefs.GetInt("QuestGoal0", 0);
            odul0 = PlayerPrefs.GetFloat("QuestGoal0odul", 0f);

            odulText0.text = "+" + (int)(odul0 * goalInt0) + " 钻石";
            
            if (headshot_count >= goalInt0)
            {
                tamamlananGorevSayisi++;
                QuestIconAc();
                getButton0.SetActive(true);
                questProgress0.SetActive(false);
            }
            else
            {
              
                questSlider0.value = (float)headshot_count/goalInt0;
                sliderText0.text = headshot_count + "/" + goalInt0;
                getButton0.SetActive(false);
                questProgress0.SetActive(true);
            }
            

            questAciklama0.text = " " + goalInt0 + " 爆头！";
        }
        
        else if (random0 == 5)
        {
            // Type 5 tracks "damage_Count" against a goal from questObjeleri[5].damage, using the
            // same creation and completion steps as the other types.
            questActive0 = PlayerPrefs.GetInt("Qactive0", 0) == 1;
            if (!questActive0)
            {
                PlayerPrefs.SetInt("QuestType0",5);
                goalInt0 = questObjeleri[5].damage[Random.Range(0,3)];
                PlayerPrefs.SetInt("QuestGoal0", goalInt0);

                odul0 = questObjeleri[5].odul;
                PlayerPrefs.SetFloat("QuestGoal0odul", odul0);

                PlayerPrefs.SetInt("Qactive0",1);
                PlayerPrefs.SetInt("damage_Count", 0);
            }
            
            damage_count = PlayerPrefs.GetInt("damage_Count",0);
            goalInt0 = PlayerPrefs.GetInt("QuestGoal0", 0);
            odul0 = PlayerPrefs.GetFloat("QuestGoal0odul", 0f);

            odulText0.text = "+" + (int)(odul0 * goalInt0) + " 钻石";
            
            if (damage_count >= goalInt0)
            {
                tamamlananGorevSayisi++;
                QuestIconAc();
                getButton0.SetActive(true);
                questProgress0.SetActive(false);
            }
            else
            {
               
                // With damage goals the fraction works the same way: 250 of 1000 gives 0.25.
                questSlider0.value = (float)damage_count/goalInt0;
                sliderText0.text = damage_count + "/" + goalInt0;
                getButton0.SetActive(false);
                questProgress0.SetActive(true);
            }
            
          

            questAciklama0.text = "用任意武器造成"+goalInt0+" 伤害";
        }


    }
    
    
    
    
    /// <summary>
    /// Mirrors GorevKontrolQuest0 for slot 1, using the "Qactive1", "QuestType1", "QuestGoal1" and
    /// "QuestGoal1odul" keys and the widgets ending in 1. Its incomplete branches never touch the
    /// shared icon.
    /// </summary>
    public void GorevKontrolQuest1()
    {
        if (random1 == 0)
        {   
            // Type 0 for slot 1; the flag is reread because GetReward1 may have just cleared it.
            questActive1 = PlayerPrefs.GetInt("Qactive1", 0) == 1;
            
            if (!questActive1)
            {
                PlayerPrefs.SetInt("QuestType1",0);
                goalInt1 = questObjeleri[0].kill[Random.Range(0,3)];
                PlayerPrefs.SetInt("QuestGoal1", goalInt1);

                odul1 = questObjeleri[0].odul;
                PlayerPrefs.SetFloat("QuestGoal1odul", odul1);
                
                PlayerPrefs.SetInt("Qactive1",1);
                // Zeroes "Kill" only when slot 1 starts a kill quest; the other slots hold
                // different types at this point.
                PlayerPrefs.SetInt("Kill", 0);
            }
            
            kill_count = PlayerPrefs.GetInt("Kill",0);
            goalInt1 = PlayerPrefs.GetInt("QuestGoal1", 0);
            odul1 = PlayerPrefs.GetFloat("QuestGoal1odul", 0f);

            odulText1.text = "+" + (int)(odul1 * goalInt1) + " 钻石";
            // A finished slot 1 increments the same tamamlananGorevSayisi that slot 0 added to, so
            // the badge reflects the total of all slots.
            if (kill_count >= goalInt1)
            {
                tamamlananGorevSayisi++;
                QuestIconAc();
                getButton1.SetActive(true);
                questProgress1.SetActive(false);
            }
            else
            {
               
                // The float cast keeps the fraction from truncating to 0 before the goal is
                // reached.
                questSlider1.value = (float)kill_count/goalInt1;
                sliderText1.text = kill_count + "/" + goalInt1;
                getButton1.SetActive(false);
                questProgress1.SetActive(true);
            }
            
            questAciklama1.text = "消灭 " + goalInt1 + " 敌人 !";
      
        }
        else if (random1 == 1)
        {
              
            // Type 1 for slot 1: the double-kill counter against questObjeleri[1].killDouble.
            questActive1 = PlayerPrefs.GetInt("Qactive1", 0) == 1;
            if (!questActive1)
            {
                PlayerPrefs.SetInt("QuestType1",1);
                goalInt1 = questObjeleri[1].killDouble[Random.Range(0,3)];
                PlayerPrefs.SetInt("QuestGoal1", goalInt1);

                odul1 = questObjeleri[1].odul;
                PlayerPrefs.SetFloat("QuestGoal1odul", odul1);
                
                PlayerPrefs.SetInt("Qactive1",1);
                PlayerPrefs.SetInt("killDouble_Count", 0);
            }
            
            killDouble_count = PlayerPrefs.GetInt("killDouble_Count",0);
            goalInt1 = PlayerPrefs.GetInt("QuestGoal1", 0);
            odul1 = PlayerPrefs.GetFloat("QuestGoal1odul", 0f);

            odulText1.text = "+" + (int)(odul1 * goalInt1) + " 钻石";
            
            if (killDouble_count >= goalInt1)
            {
                tamamlananGorevSayisi++;
                QuestIconAc();
                getButton1.SetActive(true);
                questProgress1.SetActive(false);
            }
            else
            {
              
                questSlider1.value = (float)killDouble_count/goalInt1;
                sliderText1.text = killDouble_count + "/" + goalInt1;
                getButton1.SetActive(false);
                questProgress1.SetActive(true);
            }
            
           
            
            questAciklama1.text = "" + goalInt1 + " 双杀！";
                
        }   
        else if (random1 == 2)
        {
                
            // Type 2 for slot 1: the triple-kill counter against questObjeleri[2].killTriple.
            questActive1 = PlayerPrefs.GetInt("Qactive1", 0) == 1;
            if (!questActive1)
            {
                PlayerPrefs.SetInt("QuestType1",2);
                goalInt1 = questObjeleri[2].killTriple[Random.Range(0,3)];
                PlayerPrefs.SetInt("QuestGoal1", goalInt1);

                odul1 = questObjeleri[2].odul;
                PlayerPrefs.SetFloat("QuestGoal1odul", odul1);
                
                PlayerPrefs.SetInt("Qactive1",1);
                PlayerPrefs.SetInt("killTriple_Count", 0);
            }
            
            killTriple_count = PlayerPrefs.GetInt("killTriple_Count",0);
            goalInt1 = PlayerPrefs.GetInt("QuestGoal1", 0);
            odul1 = PlayerPrefs.GetFloat("QuestGoal1odul", 0f);

            odulText1.text = "+" + (int)(odul1 * goalInt1) + " 钻石";
            
            if (killTriple_count >= goalInt1)
            {
                tamamlananGorevSayisi++;
                QuestIconAc();
                getButton1.SetActive(true);
                questProgress1.SetActive(false);
            }
            else
            {
                
                questSlider1.value = (float)killTriple_count/goalInt1;
                sliderText1.text = killTriple_count + "/" + goalInt1;
                questAciklama1.text = " " + goalInt1 + " 三杀！";
                getButton1.SetActive(false);
                questProgress1.SetActive(true);
            }
            
           
           
            questAciklama1.text = " " + goalInt1 + " 三杀！";
        }
        else if (random1 == 3)
        {
            // Type 3 for slot 1: "win_Count" against questObjeleri[3].win.
            questActive1 = PlayerPrefs.GetInt("Qactive1", 0) == 1;
            if (!questActive1)
            {
                PlayerPrefs.SetInt("QuestType1",3);
                goalInt1 = questObjeleri[3].win[Random.Range(0,3)];
                PlayerPrefs.SetInt("QuestGoal1", goalInt1);

                odul1 = questObjeleri[3].odul;
                PlayerPrefs.SetFloat("QuestGoal1odul", odul1);
                
                PlayerPrefs.SetInt("Qactive1",1);
                PlayerPrefs.SetInt("win_Count", 0);
            }
            
            win_count = PlayerPrefs.GetInt("win_Count",0);
            goalInt1 = PlayerPrefs.GetInt("QuestGoal1", 0);
            odul1 = PlayerPrefs.GetFloat("QuestGoal1odul", 0f);

            odulText1.text = "+" + (int)(odul1 * goalInt1) + " 钻石";
            
            if (win_count >= goalInt1)
            {
                tamamlananGorevSayisi++;
                QuestIconAc();
                getButton1.SetActive(true);
                questProgress1.SetActive(false);
            }
            else
            {
               
                questSlider1.value = (float)win_count/goalInt1;
                sliderText1.text = win_count + "/" + goalInt1;
             
                getButton1.SetActive(false);
                questProgress1.SetActive(true);
            }
           

            questAciklama1.text = " " + goalInt1 + " 场胜利！";
        }
        
        else if (random1 == 4)
        {
            // Type 4 for slot 1: "headshot_Count" against questObjeleri[4].headshot.
            questActive1 = PlayerPrefs.GetInt("Qactive1", 0) == 1;
            if (!questActive1)
            {
                PlayerPrefs.SetInt("QuestType1",4);
                goalInt1 = questObjeleri[4].headshot[Random.Range(0,3)];
                PlayerPrefs.SetInt("QuestGoal1", goalInt1);

                odul1 = questObjeleri[4].odul;
                PlayerPrefs.SetFloat("QuestGoal1odul", odul1);
                
                PlayerPrefs.SetInt("Qactive1",1);
                PlayerPrefs.SetInt("headshot_Count", 0);
            }
            
            headshot_count = PlayerPrefs.GetInt("headshot_Count",0);
            goalInt1 = PlayerPrefs.GetInt("QuestGoal1", 0);
            odul1 = PlayerPrefs.GetFloat("QuestGoal1odul", 0f);

            odulText1.text = "+" + (int)(odul1 * goalInt1) + " 钻石";
            
            if (headshot_count >= goalInt1)
            {
                tamamlananGorevSayisi++;
                QuestIconAc();
                getButton1.SetActive(true);
                questProgress1.SetActive(false);
            }
            else
            {
                
                questSlider1.value = (float)headshot_count/goalInt1;
                sliderText1.text = headshot_count + "/" + goalInt1;
                getButton1.SetActive(false);
                questProgress1.SetActive(true);
            }
          

            questAciklama1.text = " " + goalInt1 + " 爆头！";
        }
        
        else if (random1 == 5)
        {
            // Type 5 for slot 1: "damage_Count" against questObjeleri[5].damage.
            questActive1 = PlayerPrefs.GetInt("Qactive1", 0) == 1;
            if (!questActive1)
            {
                PlayerPrefs.SetInt("QuestType1",5);
                goalInt1 = questObjeleri[5].damage[Random.Range(0,3)];
                PlayerPrefs.SetInt("QuestGoal1", goalInt1);

                odul1 = questObjeleri[5].odul;
                PlayerPrefs.SetFloat("QuestGoal1odul", odul1);
                
                PlayerPrefs.SetInt("Qactive1",1);
                PlayerPrefs.SetInt("damage_Count", 0);
            }
            
            damage_count = PlayerPrefs.GetInt("damage_Count",0);
            goalInt1 = PlayerPrefs.GetInt("QuestGoal1", 0);
            odul1 = PlayerPrefs.GetFloat("QuestGoal1odul", 0f);

            odulText1.text = "+" + (int)(odul1 * goalInt1) + " 钻石";
            
            if (damage_count >= goalInt1)
            {
                tamamlananGorevSayisi++;
                QuestIconAc();
                getButton1.SetActive(true);
                questProgress1.SetActive(false);
            }
            else
            {
                
                questSlider1.value = (float)damage_count/goalInt1;
                sliderText1.text = damage_count + "/" + goalInt1;
               
                getButton1.SetActive(false);
                questProgress1.SetActive(true);
            }
         

            questAciklama1.text = "用任意武器造成"+goalInt1+" 伤害";
        }
        


    }
    
    
    /// <summary>
    /// Mirrors GorevKontrolQuest0 for slot 2, using the keys and widgets ending in 2. It runs last
    /// in the pass, so its completed branches can still switch the shared icon on, and its
    /// incomplete branches leave the icon alone.
    /// </summary>
    public void GorevKontrolQuest2()
    {
        if (random2 == 0)
        {   
            // Type 0 for slot 2; the flag is reloaded so a slot cleared by GetReward2 gets a new
            // quest in the block below.
            questActive2 = PlayerPrefs.GetInt("Qactive2", 0) == 1;
            
            if (!questActive2)
            {
                PlayerPrefs.SetInt("QuestType2",0);
                goalInt2 = questObjeleri[0].kill[Random.Range(0,3)];
                PlayerPrefs.SetInt("QuestGoal2", goalInt2);

                odul2 = questObjeleri[0].odul;
                PlayerPrefs.SetFloat("QuestGoal2odul", odul2);
                
                PlayerPrefs.SetInt("Qactive2",1);
                // Starts the kill counter for this quest from zero; no other slot holds the kill
                // type at the same time.
                PlayerPrefs.SetInt("Kill", 0);
            }
            
            kill_count = PlayerPrefs.GetInt("Kill",0);
            goalInt2 = PlayerPrefs.GetInt("QuestGoal2", 0);
            odul2 = PlayerPrefs.GetFloat("QuestGoal2odul", 0f);

            odulText2.text = "+" + (int)(odul2 * goalInt2) + " 钻石";
            
            // Completion adds to the shared count and shows getButton2 in place of the progress
            // group.
            if (kill_count >= goalInt2)
            {
                tamamlananGorevSayisi++;
                QuestIconAc();
                getButton2.SetActive(true);
                questProgress2.SetActive(false);
            }
            else
            {
              
                questSlider2.value = (float)kill_count/goalInt2;
                sliderText2.text = kill_count + "/" + goalInt2;
                getButton2.SetActive(false);
                questProgress2.SetActive(true);
            }
           
            
            questAciklama2.text = "消灭 " + goalInt2 + " 敌人 !";
      
        }
        else if (random2 == 1)
        {
              
            // Type 1 for slot 2: "killDouble_Count" against questObjeleri[1].killDouble.
            questActive2 = PlayerPrefs.GetInt("Qactive2", 0) == 1;
            if (!questActive2)
            {
                PlayerPrefs.SetInt("QuestType2",1);
                goalInt2 = questObjeleri[1].killDouble[Random.Range(0,3)];
                PlayerPrefs.SetInt("QuestGoal2", goalInt2);

                odul2 = questObjeleri[1].odul;
                PlayerPrefs.SetFloat("QuestGoal2odul", odul2);
                
                PlayerPrefs.SetInt("Qactive2",1);
                PlayerPrefs.SetInt("killDouble_Count", 0);
            }
            
            killDouble_count = PlayerPrefs.GetInt("killDouble_Count",0);
            goalInt2 = PlayerPrefs.GetInt("QuestGoal2", 0);
            odul2 = PlayerPrefs.GetFloat("QuestGoal2odul", 0f);

            odulText2.text = "+" + (int)(odul2 * goalInt2) + " 钻石";
            
            if (killDouble_count >= goalInt2)
            {
                tamamlananGorevSayisi++;
                QuestIconAc();
                getButton2.SetActive(true);
                questProgress2.SetActive(false);
            }
            else
            {
              
                questSlider2.value = (float)killDouble_count/goalInt2;
                sliderText2.text = killDouble_count + "/" + goalInt2;
                getButton2.SetActive(false);
                questProgress2.SetActive(true);
            }
           
           
            
            questAciklama2.text = "" + goalInt2 + " 双杀！";
                
        }   
        else if (random2 == 2)
        {
                
            // Type 2 for slot 2: "killTriple_Count" against questObjeleri[2].killTriple.
            questActive2 = PlayerPrefs.GetInt("Qactive2", 0) == 1;
            if (!questActive2)
            {
                PlayerPrefs.SetInt("QuestType2",2);
                goalInt2 = questObjeleri[2].killTriple[Random.Range(0,3)];
                PlayerPrefs.SetInt("QuestGoal2", goalInt2);

                odul2 = questObjeleri[2].odul;
                PlayerPrefs.SetFloat("QuestGoal2odul", odul2);
                
                PlayerPrefs.SetInt("Qactive2",1);
                PlayerPrefs.SetInt("killTriple_Count", 0);
            }
            
            killTriple_count = PlayerPrefs.GetInt("killTriple_Count",0);
            goalInt2 = PlayerPrefs.GetInt("QuestGoal2", 0);
            odul2 = PlayerPrefs.GetFloat("QuestGoal2odul", 0f);

            odulText2.text = "+" + (int)(odul2 * goalInt2) + " 钻石";
            
            if (killTriple_count >= goalInt2)
            {
                tamamlananGorevSayisi++;
                QuestIconAc();
                getButton2.SetActive(true);
                questProgress2.SetActive(false);
            }
            else
            {
              
                questSlider2.value = (float)killTriple_count/goalInt2;
                sliderText2.text = killTriple_count + "/" + goalInt2;
                getButton2.SetActive(false);
                questProgress2.SetActive(true);
            }
           
           
           
            questAciklama2.text = " " + goalInt2 + " 三杀！";
        }
        else if (random2 == 3)
        {
            // Type 3 for slot 2: "win_Count" against questObjeleri[3].win.
            questActive2 = PlayerPrefs.GetInt("Qactive2", 0) == 1;
            if (!questActive2)
            {
                PlayerPrefs.SetInt("QuestType2",3);
                goalInt2 = questObjeleri[3].win[Random.Range(0,3)];
                PlayerPrefs.SetInt("QuestGoal2", goalInt2);

                odul2 = questObjeleri[3].odul;
                PlayerPrefs.SetFloat("QuestGoal2odul", odul2);
                
                PlayerPrefs.SetInt("Qactive2",1);
                PlayerPrefs.SetInt("win_Count", 0);
            }
            
            win_count = PlayerPrefs.GetInt("win_Count",0);
            goalInt2 = PlayerPrefs.GetInt("QuestGoal2", 0);
            odul2 = PlayerPrefs.GetFloat("QuestGoal2odul", 0f);

            odulText2.text = "+" + (int)(odul2 * goalInt2) + " 钻石";
            
            if (win_count >= goalInt2)
            {
                tamamlananGorevSayisi++;
                QuestIconAc();
                getButton2.SetActive(true);
                questProgress2.SetActive(false);
            }
            else
            {
              
                questSlider2.value = (float)win_count/goalInt2;
                sliderText2.text = win_count + "/" + goalInt2;

                getButton2.SetActive(false);
                questProgress2.SetActive(true);
            }


            questAciklama2.text = " " + goalInt2 + " 场胜利！";
        }
        else if (random2 == 4)
        {
            // Type 4 for slot 2: "headshot_Count" against questObjeleri[4].headshot.
            questActive2 = PlayerPrefs.GetInt("Qactive2", 0) == 1;
            if (!questActive2)
            {
                PlayerPrefs.SetInt("QuestType2",4);
                goalInt2 = questObjeleri[4].headshot[Random.Range(0,3)];
                PlayerPrefs.SetInt("QuestGoal2", goalInt2);

                odul2 = questObjeleri[4].odul;
                PlayerPrefs.SetFloat("QuestGoal2odul", odul2);
                
                PlayerPrefs.SetInt("Qactive2",1);
                PlayerPrefs.SetInt("headshot_Count", 0);
            }
            
            headshot_count = PlayerPrefs.GetInt("headshot_Count",0);
            goalInt2 = PlayerPrefs.GetInt("QuestGoal2", 0);
            odul2 = PlayerPrefs.GetFloat("QuestGoal2odul", 0f);

            odulText2.text = "+" + (int)(odul2 * goalInt2) + " 钻石";
            
            if (headshot_count >= goalInt2)
            {
                tamamlananGorevSayisi++;
                QuestIconAc();
                getButton2.SetActive(true);
                questProgress2.SetActive(false);
            }
            else
            {
              
                questSlider2.value = (float)headshot_count/goalInt2;
                sliderText2.text = headshot_count + "/" + goalInt2;

                getButton2.SetActive(false);
                questProgress2.SetActive(true);
            }
           

            questAciklama2.text = " " + goalInt2 + " 爆头！";
        }
        
        else if (random2 == 5)
        {
            // Type 5 for slot 2: "damage_Count" against questObjeleri[5].damage.
            questActive2 = PlayerPrefs.GetInt("Qactive2", 0) == 1;
            if (!questActive2)
            {
                PlayerPrefs.SetInt("QuestType2",5);
                goalInt2 = questObjeleri[5].damage[Random.Range(0,3)];
                PlayerPrefs.SetInt("QuestGoal2", goalInt2);

                odul2 = questObjeleri[5].odul;
                PlayerPrefs.SetFloat("QuestGoal2odul", odul2);
                
                PlayerPrefs.SetInt("Qactive2",1);
                PlayerPrefs.SetInt("damage_Count", 0);
            }
            
            damage_count = PlayerPrefs.GetInt("damage_Count",0);
            goalInt2 = PlayerPrefs.GetInt("QuestGoal2", 0);
            odul2 = PlayerPrefs.GetFloat("QuestGoal2odul", 0f);

            odulText2.text = "+" + (int)(odul2 * goalInt2) + " 钻石";
            
            if (damage_count >= goalInt2)
            {
                tamamlananGorevSayisi++;
                QuestIconAc();
                getButton2.SetActive(true);
                questProgress2.SetActive(false);
            }
            else
            {
               
                questSlider2.value = (float)damage_count/goalInt2;
                sliderText2.text = damage_count + "/" + goalInt2;
               
                getButton2.SetActive(false);
                questProgress2.SetActive(true);
            }
           

            questAciklama2.text = "用任意武器造成"+goalInt2+" 伤害";
        }

    }
    #endregion

    /// <summary>
    /// Shows the quest screen over the entry screen and activates hangarPerde, which
    /// QuestEkraniKapa deactivates again.
    /// </summary>
    public void QuestEkraniAc()
    {
        hangarPerde.SetActive(true);
        
        SoundController.Static.PlayClickSound();
        questEkrani.SetActive(true);
        // Enabling the tween and resetting it to the beginning replays the scale animation from
        // its start value on every open, not only the first.
        questEkrani.GetComponent<TweenScale>().enabled = true;
        questEkrani.GetComponent<TweenScale>().ResetToBeginning();
        girisEkrani.SetActive(false);
    }

    /// <summary>
    /// Reverses QuestEkraniAc: hides hangarPerde and the quest screen and brings back the entry
    /// screen with its own scale tween.
    /// </summary>
    public void QuestEkraniKapa()
    {
        hangarPerde.SetActive(false);
        
        SoundController.Static.PlayClickSound();
        girisEkrani.SetActive(true);
        // Restarts the entry screen's tween from the beginning so it animates in again each time
        // the quest screen is closed.
        girisEkrani.GetComponent<TweenScale>().enabled = true;
        girisEkrani.GetComponent<TweenScale>().ResetToBeginning();
        questEkrani.SetActive(false);
    }
}
