/*
 * Runs the answer grid of a 100-question written test and the score count-up after submission.
 * Start collects the slot containers, works out the page count and lays the slots out. OnPrev,
 * OnNext and OnClickTable page through the grid or jump to a question, and updateTables redraws
 * each slot's number and answer mark from Code_Written_Topic. OnSumbit marks the test submitted
 * and starts a repeating updateScore that climbs to the final score, then records a pass, a best
 * score or a life in PlayerSave. The one instance registers itself in Awake.
 */
using System.Collections;
using UnityEngine;
using iGUI;

public class Code_Written_Tables : MonoBehaviour 
{
    public iGUIContainer m_Container_Written;

    public iGUIContainer m_ContainerMain;
    public iGUIContainer m_ContainerTables;
    public iGUIButton m_ButtonPrev;
    public iGUIButton m_ButtonNext;
    public iGUIImage m_ImagePass;
    public iGUIImage m_ImageValue0;
    public iGUIImage m_ImageValue1;
    public iGUIImage m_ImageValue2;

    public iGUIContainer m_ContainerPlayer;
    public iGUILabel m_LablePlayerName;
    public iGUIImage m_ImagePlayerImage;
    public iGUIImage m_ImageScore;


    bool                      m_Enabled = false;
    int                       m_PageIndex = 0;
    int                       m_PageMax = 0;
    ArrayList                 m_ArrayTable = new ArrayList();
    /// <summary>
    /// Digit textures 0-9 are loaded once in Start and indexed by digit value in updateNumber.
    /// </summary>
    Texture2D[]               TexNumber = new Texture2D[10];
    int                       m_Score = 0;
    int                       m_Score_Target = 0;

    static string STRING_NUMBER_GREEN = "Number/NumberBlue/numberblue";
    static string STRING_RIGHT = "Written/table_right";
    static string STRING_ERROR = "Written/table_error";
    static string STRING_OVER = "Written/table_over";

    static Code_Written_Tables instance;


    public static Code_Written_Tables getInstance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

	void Start () 
    {
        // 计算内容布局
        iGUIContainer[] containerTables = m_ContainerTables.GetComponentsInChildren<iGUIContainer>();
	    for(int i = 0; i < containerTables.Length; i++)
        {
            // Only child containers named exactly "Table - 00" count as slots. Their order in
            // m_ArrayTable sets both their grid position and the question each shows.
            if(containerTables[i].name.Equals("Table - 00"))
                m_ArrayTable.Add(containerTables[i]);
        }
        // Integer division plus one gives the number of pages for 100 questions. With 12 slots,
        // 100/12 is 8, so 9 pages hold 108 slots and updateTables hides the last 8.
        m_PageMax = (100 / m_ArrayTable.Count) + 1;
        updatePosition();
        // 初始化数字贴图
        for(int i = 0; i < TexNumber.Length; i++)
            TexNumber[i] = (Texture2D)Resources.Load(Code_Tools.fullPath(STRING_NUMBER_GREEN + i), typeof(Texture2D));
	}

    public void OnPrev()
    {
        // Moving back always leaves a later page, so Next is re-enabled before the index is
        // clamped at 0.
        m_ButtonNext.setEnabled(true);
        m_PageIndex--;
        if(m_PageIndex <= 0)
        {
            m_ButtonPrev.setEnabled(false);
            m_PageIndex = 0;
        }
        updateTables();
    }

    public void OnNext()
    {
        Debug.Log("m_PageMax = " + this.m_PageMax);
        m_ButtonPrev.setEnabled(true);
        m_PageIndex++;
        // With 9 pages the last index is 8. Reaching it disables Next and clamps any overshoot.
        if(m_PageIndex >= m_PageMax - 1)
        {
            m_ButtonNext.setEnabled(false);
            m_PageIndex = m_PageMax - 1;
        }
        updateTables();
    }

    /// <summary>
    /// 用户提交试卷时
    /// </summary>
    public void OnSumbit()
    {
        // The flag is set before updateTables runs below, because updateState shows right or error
        // marks only once it is true.
        Code_Written_Topic.getInstance.sumbit = true;
        Code_WrittenScene.getInstance.initLayer();

        m_Score_Target = Code_Written_Topic.getInstance.getScore();
        m_Score = 0;

        m_ImageValue0.setEnabled(true);
        m_ImageValue1.setEnabled(true);
        m_ImageValue2.setEnabled(true);
        m_ImageScore.setEnabled(true);

        // 每0.03秒更新一次分数，实现分数动态增长显示
        InvokeRepeating("updateScore", 0, 0.03f);

        WeiBo.getInstance.UMTestScores(m_Score_Target);

        updateTables();
    }

    public void updateScore()
    {
        // Splits the displayed score into digits and blanks leading zeros with a null image. For
        // 7, hundred and ten are both 0 and become -1, so only the units digit shows. For 45 only
        // the hundreds is blank, and 100 shows 1, 0, 0.
        int score = m_Score;
        int hundred = score / 100;
        int ten = (score % 100) / 10;
        int unit = score % 10;

        if(hundred == 0)
        {
            hundred = -1;
            if(ten == 0)
            {
                ten = -1;
            }
        }
        if(hundred == -1)
            Code_Tools.setImage(m_ImageValue0, null);
        else
            Code_Tools.setImage(m_ImageValue0, STRING_NUMBER_GREEN + hundred);
        if(ten == -1)
            Code_Tools.setImage(m_ImageValue1, null);
        else
            Code_Tools.setImage(m_ImageValue1, STRING_NUMBER_GREEN + ten);
        Code_Tools.setImage(m_ImageValue2, STRING_NUMBER_GREEN + unit);

        // Counting stops only on an exact match. Because m_Score starts at 0 and rises by one per
        // call, a target of 0 ends on the first call. CancelInvoke with no arguments stops every
        // pending invoke on this component.
        if(m_Score == m_Score_Target)
        {
            CancelInvoke();

            // Outside test mode the result is saved to the player data. In test mode only the pass
            // stamp is shown and nothing is stored.
            if(!Code_Written_Topic.getInstance.test)
            {
                PlayerData playerData = PlayerSave.getInstance().getPlayerData();
                if(m_Score < 90)
                {
                    // Below 90, a player who has already passed keeps their record as it is.
                    // Otherwise nLife goes up by one, is capped at 2, and is saved.
                    if(playerData.nInfoWritten.nPass)
                        return;

                    playerData.nInfoWritten.nLife++;
                    if(playerData.nInfoWritten.nLife >= 2)
                        playerData.nInfoWritten.nLife = 2;
                    PlayerSave.getInstance().alterPlayer(playerData);
                }
                else
                {
                    m_ImagePass.setEnabled(true);
                    playerData.nInfoWritten.nPass = true;
                    // Keeps the best score: a saved 95 stays when this run gives 92, while a saved
                    // 88 is replaced by 92.
                    playerData.nInfoWritten.nScore = playerData.nInfoWritten.nScore <= m_Score_Target ? m_Score_Target : playerData.nInfoWritten.nScore;
                    PlayerSave.getInstance().alterPlayer(playerData);
                }
            }
            else
            {
                if(m_Score >= 90)
                    m_ImagePass.setEnabled(true);
            }
            

        }
        // This runs after the target check, so the value ends one past the target. The early
        // return above skips it.
        m_Score++;
    }

    public void enabledLayer()
    {
        Code_WrittenScene.getInstance.m_StartIndex = 0;
        m_Enabled = true;
        // Makes the question container passive while the grid is in front. disableLayer clears
        // this flag and passivity but leaves m_StartIndex as it is.
        m_Container_Written.passive = true;
        
    }

    public void disableLayer()
    {
        m_Enabled = false;
        m_Container_Written.passive = false;
    }

    /// <summary>
    /// 返回表格层的激活状态
    /// </summary>

    public bool enabled { get { return m_Enabled; } }
   
    /// <summary>
    /// 更新分页布局
    /// </summary>
    public void updatePosition()
    {
        // Places slots in a four-column grid with 0.3 steps and a 0.05 margin, each 0.2 by 0.2 in
        // positionAndSize units. For example, slot 5 lands in column 1, row 1, at (0.35, 0.35).
        Vector2 perSize = new Vector2(0.3f, 0.3f);
        for(int i = 0; i < m_ArrayTable.Count; i++)
        {
            iGUIContainer container = (iGUIContainer)m_ArrayTable[i];
            Rect rect = container.positionAndSize;
            rect.x = ((i % 4) * perSize.x) + 0.05f;
            rect.y = ((i / 4) * perSize.y) + 0.05f;
            rect.width = 0.2f;
            rect.height = 0.2f;
            container.setPositionAndSize(rect);
        }
    }

    public void updateContainerTables()
    {
    }

    /// <summary>
    /// 更新每个表格的编号显示和做题状态表现
    /// </summary>
    public void updateTables()
    {
        int count = m_ArrayTable.Count;
        for(int i = 0; i < count; i++)
        {
            // Slots map to questions page by page. With 12 slots, slot 4 on page 8 is index 100,
            // past the last question, so it is hidden.
            int tableIndex = m_PageIndex * count + i;
            iGUIContainer container = (iGUIContainer)m_ArrayTable[i];
            if(tableIndex >= 100)
            {
                container.setEnabled(false);
                continue;
            }
            container.setEnabled(true);

            updateNumber(container, tableIndex);
            updateState(container, tableIndex);
        }

        // These checks only disable the paging buttons at the ends. Turning them back on is left
        // to OnPrev and OnNext.
        if(m_PageIndex <= 0)
        {
            m_ButtonPrev.setEnabled(false);
        }
        if(m_PageIndex >= m_PageMax - 1)
        {
            m_ButtonNext.setEnabled(false);
        }
    }

    private void updateNumber(iGUIContainer container, int topicIndex)
    {
        // Shows the number 1-based and counts its digits. Index 6 becomes 7, with digits {0,0,7}
        // and length 1. Index 42 becomes 43 with length 2, and index 99 becomes 100 with all three
        // digits.
        topicIndex++;
        int length = 3;
        int[] numbers = { topicIndex / 100, (topicIndex % 100) / 10, topicIndex % 10 };
        if(numbers[0] == 0)
        {
            length--;
            if(numbers[1] == 0)
            {
                length--;
            }
        }

        iGUIContainer[] arrayCon = container.GetComponentsInChildren<iGUIContainer>();
        iGUIContainer containerDisplay = null;
        for(int i = 0; i < arrayCon.Length; i++)
        {
            // The digit container is found by its iGUI variableName, so every slot needs a child
            // named "container6".
            if(arrayCon[i].variableName == "container6")
            {
                containerDisplay = arrayCon[i];
                break;
            }
        }

        containerDisplay.layout = iGUILayout.Horizontal;
        // Old digit images are removed before new ones are added, so redrawing a slot never stacks
        // numbers. Each new image is 0.3 wide per shown digit and ignores clicks.
        containerDisplay.removeAll();
        Rect rect = containerDisplay.positionAndSize;
        rect.width  = 0.8f;
        rect.height = 0.7f;
        containerDisplay.setPositionAndSize(rect);

        for(int i = 3 - length; i < 3; i++)
        {
            Texture2D tex = TexNumber[numbers[i]];
            iGUIImage image = (iGUIImage)containerDisplay.addElement("iGUIImage");
            image.image = tex;
            image.ignoreClicks = true;
            image.setPositionAndSize(new Rect(0.5f, 0.5f, 0.3f * length, 1.0f));
        }
    }

    private void updateState(iGUIContainer container, int topicIndex)
    {
        iGUIImage[] arrayImage = container.GetComponentsInChildren<iGUIImage>();
        iGUIImage imageState = null;
        for(int i = 0; i < arrayImage.Length; i++)
        {
            if(arrayImage[i].variableName == "image3")
            {
                imageState = arrayImage[i];
                break;
            }
        }
        TopicData data = Code_Written_Topic.getInstance.dataByIndex(topicIndex);
        // An nAnswerCur of -1 leaves the slot blank. After submission, answered slots show right
        // or error by comparing against nAnswerIndex. Before submission, every answered slot shows
        // the same table_over mark.
        if(data.nAnswerCur == -1)
        {
            imageState.image = null;
        }
        else if(Code_Written_Topic.getInstance.sumbit)
        {
            if(data.nAnswerCur == data.nAnswerIndex)
            {
                Code_Tools.setImage(imageState, STRING_RIGHT);
            }
            else
            {
                Code_Tools.setImage(imageState, STRING_ERROR);
            }
        }
        else
        {
            Code_Tools.setImage(imageState, STRING_OVER);
        }
    }

    public void OnClickTable(iGUIButton caller)
    {
        // The grid is redrawn, then the caller is matched against each slot's first button to find
        // the question. For example, slot 3 on page 2 with 12 slots selects index 27.
        updateTables();
        for(int i = 0; i < m_ArrayTable.Count; i++)
        {
            iGUIButton button = ((iGUIContainer)m_ArrayTable[i]).GetComponentInChildren<iGUIButton>();
            if(button == caller)
            {
                Code_Written_Topic.getInstance.curIndex = i + m_PageIndex * m_ArrayTable.Count;
                Code_WrittenScene.getInstance.initLayer();
            }
        }
    }




    public void initLayer()
    {
        // Hides the pass stamp, score digits and player panel so each showing starts blank;
        // OnSumbit turns the digits back on.
        m_ImagePass.setEnabled(false);

        m_ImageValue0.setEnabled(false);
        m_ImageValue1.setEnabled(false);
        m_ImageValue2.setEnabled(false);
        m_ContainerPlayer.setEnabled(false);
        m_ImageScore.setEnabled(false);

        // The player panel appears only in exam mode with at least one saved player, filled with
        // the current player's image and name.
        if(Code_Written_Topic.getInstance.exam
            && PlayerSave.getInstance().playerCount != 0)
        {
            m_ContainerPlayer.setEnabled(true);

            PlayerData playerData = PlayerSave.getInstance().getPlayerData();
            Code_Tools.setImage(m_ImagePlayerImage, playerData.nImage);
            m_LablePlayerName.label.text = playerData.nName;
        }
    }
}
