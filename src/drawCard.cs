/*
 * Runs the card-driven turn loop on top of mouseBrush and TilemapManager. Draw only works when
 * nextTurn is set and a nation is selected. It counts a turn and rolls a card from 1 to 14. Cards
 * 1–9 add brush power and start painting, 10–12 open the naming panel, after which NewNation adds
 * the nation, 13 starts a union when more than two kingdoms exist, and 14 waits for a nation to
 * receive a new leader. ReDraw re-runs the current card's action without rolling, counting a turn
 * or, for expand cards, adding power. Update only refreshes the labels and the panel state from
 * the shared public flags.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class drawCard : MonoBehaviour
{
    public mouseBrush brush;

    /// <summary>
    /// The last rolled card, from 1 to 14; ReDraw and Update branch on it.
    /// </summary>
    public int cardNum;
    public Text cardText;
    /// <summary>
    /// Draw needs this set; the expand, new nation and split cards clear it, so no further card can
    /// be drawn until it is set again.
    /// </summary>
    public bool nextTurn;

    public InputField inputName;
    public GameObject NewNationInput;

    public colorPicker colPic;

    public TilemapManager tileMap;

    /// <summary>
    /// Tells NewNation to carve the new nation out of brush.splitNation instead of founding a new
    /// origin.
    /// </summary>
    public bool isSplitting;
    public bool isUniting;

    /// <summary>
    /// Tile count of the nation being split, taken in NewNation as the base for split power.
    /// </summary>
    public int tileCount;

    public int turnCount;
    public Text turnText;

    /// <summary>
    /// False while a drawn nation or split card still waits for its nation to be made; ReDraw uses
    /// it to choose between reopening the panel and resuming the brush.
    /// </summary>
    public bool isCreated;

    /// <summary>
    /// Cleared on each Draw; ReDraw hides the unite button while it is true, so a redrawn union
    /// can't run twice in one turn.
    /// </summary>
    public bool hasUnited;

    // Set by a drawn new leader card until the player selects the nation that gets the leader.
    public bool isNewLeader;

    public List<string> leaderName;
    public List<string> leaderTrait;
    public List<string> terrainTrait;

    /// <summary>
    /// Fills the pools that NewNation and NewLeader pick from at random; picks are with
    /// replacement, so two nations can get the same leader or trait.
    /// </summary>
    public drawCard(){
        List<string> leaderNames = new List<string>();
        leaderNames.Add("Alexander");
        leaderNames.Add("John");
        leaderNames.Add("Charles");
        leaderNames.Add("Elizabeth");
        leaderNames.Add("Louis");
        leaderNames.Add("Mary");
        leaderNames.Add("Robert");
        leaderNames.Add("Cleopatra");
        leaderNames.Add("Boudicca");
        leaderNames.Add("Atilla");
        leaderNames.Add("Maria");
        leaderNames.Add("Augustus");
        leaderNames.Add("Frederick");
        leaderNames.Add("Catherine");
        leaderNames.Add("Harald");
        leaderNames.Add("Peter");
        leaderNames.Add("Arthur");
        leaderNames.Add("Isabella");
        leaderNames.Add("Askia");
        leaderNames.Add("Ahmad");
        leaderNames.Add("Ashurbanipal");
        leaderNames.Add("Otto");
        leaderNames.Add("Casimir");
        leaderNames.Add("Darius");
        leaderNames.Add("Dido");
        leaderNames.Add("Enrico");
        leaderNames.Add("Gajah");
        leaderNames.Add("Mohandas");
        leaderNames.Add("Temujin");
        leaderNames.Add("Gustavus");
        leaderNames.Add("Haile");
        leaderNames.Add("Harun");
        leaderNames.Add("Hiawatha");
        leaderNames.Add("Kamehameha");
        leaderNames.Add("Montezuma");
        leaderNames.Add("Napoleon");
        leaderNames.Add("Nebuchadnezzar");
        leaderNames.Add("Oda");
        leaderNames.Add("Pacal");
        leaderNames.Add("Pachacuti");
        leaderNames.Add("Pedro");
        leaderNames.Add("Pocatello");
        leaderNames.Add("Ramesses");
        leaderNames.Add("Ramkhamhaeng");
        leaderNames.Add("Sejong");
        leaderNames.Add("Shaka");
        leaderNames.Add("Suleiman");
        leaderNames.Add("Theodora");
        leaderNames.Add("George");
        leaderNames.Add("William");
        leaderNames.Add("Wu");
        leaderNames.Add("Tanner");
        leaderNames.Add("Shelby");
        leaderNames.Add("Michael");
        leaderNames.Add("Albert");
        leaderNames.Add("Duncan");
        leaderNames.Add("Justinian");
        leaderNames.Add("Cyrus");
        leaderNames.Add("Ulfric");
        leaderNames.Add("Tullius");
        leaderNames.Add("Godfrey");
        leaderNames.Add("Richard");
        leaderNames.Add("Edward");
        leaderNames.Add("Henry");
        leaderNames.Add("Eleanor");
        leaderNames.Add("Joan");
        leaderNames.Add("Basil");
        leaderNames.Add("Constantine");
        leaderNames.Add("Anna");
        leaderNames.Add("Irene");
        leaderNames.Add("Ragnar");
        leaderNames.Add("Leif");
        leaderNames.Add("Saladin");
        leaderNames.Add("Tamerlane");
        leaderNames.Add("Fatima");
        leaderNames.Add("Shajar");
        leaderNames.Add("Raziya");
        leaderNames.Add("Zhao");
        leaderNames.Add("Kublai");
        leaderNames.Add("Ivan");
        leaderNames.Add("Olga");

        leaderName = leaderNames;


        List<string> leaderTraits = new List<string>();
        leaderTraits.Add("Conqueror");
        leaderTraits.Add("Expansionist");
        leaderTraits.Add("Isolationist");
        leaderTraits.Add("Peaceful");
        leaderTraits.Add("Average");

        leaderTrait = leaderTraits;

        List<string> terrainTraits = new List<string>();
        terrainTraits.Add("Mountaineer");
        terrainTraits.Add("Hill Dweller");
        terrainTraits.Add("Flatlander");

        terrainTrait = terrainTraits;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        turnText.text = "Turn: " + turnCount.ToString();

        // Checked every frame, so a loaded game, where GameManager sets isCreated, also keeps the
        // panel hidden.
        if(isCreated){
            NewNationInput.gameObject.SetActive(false);
        }

        // The isUniting check stops this label from replacing "UNION" while a union is pending.
        if(nextTurn == true && brush.nationSelected == true && isUniting == false){
            cardText.text = "Draw Card";
        }

        if(nextTurn == true && brush.nationSelected == false){
            if(cardNum == 14){
                cardText.text = "New Leader, Select Nation";
            }else{
                cardText.text = "Select Nation";
            }
        }
    }

    /// <summary>
    /// Adds exactly one entry to each parallel list in tileMap (leader, leader trait, terrain
    /// trait, name and color), so the new nation sits at index Count - 1 in all of them. That index
    /// is then used as pickedLeader and selectedNation, which holds only while the lists keep equal
    /// length.
    /// </summary>
    public void NewNation(){

        tileMap.leaderNames.Add(leaderName[Random.Range(0, leaderName.Count)]);
        tileMap.leaderTraits.Add(leaderTrait[Random.Range(0, leaderTrait.Count)]);
        tileMap.terrainTraits.Add(terrainTrait[Random.Range(0, terrainTrait.Count)]);
        tileMap.kingdomNames.Add(inputName.text);

        
        NewNationInput.gameObject.SetActive(false);

        tileMap.kingdomColors.Add(colPic.currColor);

        brush.nationSelected = true;

        // A fresh nation also becomes a new origin with the same name and color, gets a full
        // maxPower of paint, and selectedOrigin points at that new origin.
        if (!isSplitting){
            tileMap.originNames.Add(inputName.text);
        
            tileMap.originColors.Add(colPic.currColor);

            brush.colorPower += brush.maxPower;
            
            brush.StartCoroutine(brush.colorBrush());
            brush.selectedOrigin = tileMap.originNames.Count - 1;
        }
        else{
            // Integer division: a 10-tile nation gives 5 tiles of power for card 11 and 2 for card
            // 12.
            tileCount = tileMap.GetTileCountForKingdom(brush.splitNation);

            if(cardNum == 11){
                brush.colorPower += tileCount / 2;
            }

            if(cardNum == 12){
                brush.colorPower += tileCount / 4;
            }

            brush.StartCoroutine(brush.SplitNation());
        }

        brush.pickedLeader = tileMap.leaderNames.Count - 1;

        brush.selectedNation = tileMap.kingdomNames.Count - 1;

        isCreated = true;
    }
    
    public void ReDraw(){
        if(cardNum == 1 || cardNum == 2 || cardNum == 3){
            isSplitting = false;
            cardText.text = "LARGE EXPAND";
            brush.StartCoroutine(brush.colorBrush());
        }

        if(cardNum == 4 || cardNum == 5 || cardNum == 6){
            isSplitting = false;
            cardText.text = "MEDIUM EXPAND";
            brush.StartCoroutine(brush.colorBrush());
        }

        if(cardNum == 7 || cardNum == 8 || cardNum == 9){
            isSplitting = false;
            cardText.text = "SMALL EXPAND";
            brush.StartCoroutine(brush.colorBrush());
        }

        if(cardNum == 10){
            // If the card 10 nation isn't made yet, the panel reopens with a cleared name;
            // otherwise painting resumes for the existing nation.
            if(isCreated == false){
                inputName.text = null;
                NewNationInput.gameObject.SetActive(true);
            }else if(isCreated == true){
                NewNationInput.gameObject.SetActive(false);
                brush.nationSelected = true;
                brush.StartCoroutine(brush.colorBrush());
            }
            
            isSplitting = false;
            cardText.text = "NEW NATION";
        }

        if(cardNum == 11){
            cardText.text = "SPLIT";
            isSplitting = true;
            
            if(isCreated == false){
                inputName.text = null;
                
                NewNationInput.gameObject.SetActive(true);
                // The nation to split is whichever one is selected when the panel opens.
                brush.splitNation = brush.selectedNation;
            }else if(isCreated == true){
                NewNationInput.gameObject.SetActive(false);
                brush.nationSelected = true;
                brush.StartCoroutine(brush.SplitNation());
            }
        }

        if(cardNum == 12){
            cardText.text = "SMALL SPLIT";
            isSplitting = true;
            
            if(isCreated == false){
                inputName.text = null;
                
                NewNationInput.gameObject.SetActive(true);
                brush.splitNation = brush.selectedNation;
            }
            else if(isCreated == true){
                NewNationInput.gameObject.SetActive(false);
                brush.nationSelected = true;
                brush.StartCoroutine(brush.SplitNation());
            }
        }

        if(cardNum == 13){
            // A union needs more than two kingdoms; otherwise the card acts as LARGE EXPAND, here
            // without adding power.
            if(tileMap.kingdomNames.Count > 2){
                isUniting = true;
                cardText.text = "UNION";

                // Started on this component rather than on brush, so this coroutine runs on
                // drawCard's lifetime.
                StartCoroutine(brush.inspectNation());

                if(hasUnited == false){
                    brush.uniteButton.gameObject.SetActive(true);     
                }else{
                    brush.uniteButton.gameObject.SetActive(false);
                }
                
            }else{
                isSplitting = false;
                cardText.text = "LARGE EXPAND";
                brush.StartCoroutine(brush.colorBrush());
            }
        }

        // Unlike Draw, this also clears nextTurn while it waits for a nation pick.
        if(cardNum == 14){
            brush.selectedNation = 0;
            nextTurn = false;
            brush.nationSelected = false;
            brush.StartCoroutine(brush.inspectNation());
        }
    }

    public void Draw(){
        if(nextTurn == true && brush.nationSelected == true){
            hasUnited = false;

            turnCount++;
            // The upper bound is exclusive, so 1 to 14 are equally likely; each expand size covers
            // three values (3/14), and every other card covers one (1/14).
            cardNum = Random.Range(1, 15);
            if(cardNum == 1 || cardNum == 2 || cardNum == 3){
                isSplitting = false;
                cardText.text = "LARGE EXPAND";
                // Large, medium and small expands add maxPower, a half and a quarter; with
                // maxPower 20 that is 20, 10 and 5.
                brush.colorPower += brush.maxPower;
                nextTurn = false;
                brush.StartCoroutine(brush.colorBrush());
            }

            if(cardNum == 4 || cardNum == 5 || cardNum == 6){
                isSplitting = false;
                cardText.text = "MEDIUM EXPAND";
                brush.colorPower += brush.maxPower / 2;
                nextTurn = false;
                brush.StartCoroutine(brush.colorBrush());
            }

            if(cardNum == 7 || cardNum == 8 || cardNum == 9){
                isSplitting = false;
                cardText.text = "SMALL EXPAND";
                brush.colorPower += brush.maxPower / 4;
                nextTurn = false;
                brush.StartCoroutine(brush.colorBrush());
            }

            if(cardNum == 10){
                // Resetting isCreated lets the panel stay open until NewNation sets the flag
                // again.
                isCreated = false;
                isSplitting = false;
                cardText.text = "NEW NATION";
                inputName.text = null;
                NewNationInput.gameObject.SetActive(true);
                nextTurn = false;

            }

            if(cardNum == 11){
                isCreated = false;
                cardText.text = "SPLIT";
                inputName.text = null;
                NewNationInput.gameObject.SetActive(true);
                nextTurn = false;
                isSplitting = true;
                // The split target is fixed now, at draw time, from the nation that is currently
                // selected.
                brush.splitNation = brush.selectedNation;
            }

            if(cardNum == 12){
                isCreated = false;
                cardText.text = "SMALL SPLIT";
                inputName.text = null;
                NewNationInput.gameObject.SetActive(true);
                nextTurn = false;
                isSplitting = true;
                brush.splitNation = brush.selectedNation;
            }

            if(cardNum == 13){
                if(tileMap.kingdomNames.Count > 2){
                    isUniting = true;
                    cardText.text = "UNION";
                    StartCoroutine(brush.inspectNation());
                    
                    // hasUnited was just cleared, so the button is always shown here, and nextTurn
                    // stays set during the union.
                    brush.uniteButton.gameObject.SetActive(true);
                }else{
                    isSplitting = false;
                    cardText.text = "LARGE EXPAND";
                    brush.colorPower += brush.maxPower;
                    nextTurn = false;
                    brush.StartCoroutine(brush.colorBrush());
                }
            }

            if(cardNum == 14){
                cardText.text = "NEW LEADER";
                // nextTurn stays true, but clearing nationSelected blocks Draw until a nation is
                // picked; isNewLeader marks that the pick is for a new leader.
                isNewLeader = true;
                brush.selectedNation = 0;
                brush.nationSelected = false;
                StartCoroutine(brush.inspectNation());
            }
            
        }
    }

    /// <summary>
    /// Called by inspectNation when the player has picked the nation that a new leader card gives a
    /// random leader and traits to.
    /// </summary>
    public void NewLeader(){
        isNewLeader = false;
        // Overwrites the entries in place at pickedLeader, so the parallel lists keep equal
        // length.
        tileMap.leaderNames[brush.pickedLeader] = leaderName[Random.Range(0, leaderName.Count)];
        tileMap.leaderTraits[brush.pickedLeader] = leaderTrait[Random.Range(0, leaderTrait.Count)];
        tileMap.terrainTraits[brush.pickedLeader] = terrainTrait[Random.Range(0, terrainTrait.Count)];
    }
}
