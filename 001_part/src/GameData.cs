/*
 * Converts between one pipe-separated line of quiz data and a TopicData object, and can also log a
 * TopicData for inspection. StringToTopicData reads ten fields in a fixed order. It cleans the
 * question, options, image path and explanation, and turns the answer code into zero-based option
 * indexes in nAnswerArray. TopicDataToString writes the same ten fields back, turning those
 * indexes into one-based digits. The private getValue overloads convert each raw field to the type
 * of the field it fills.
 */
using System;
using UnityEngine;
using System.Collections;

public class TopicDanalysis : MonoBehaviour {
    /// <summary>
    /// Used both for splitting and for joining, so parsing and writing only stay compatible while
    /// they share this one character.
    /// </summary>
    static private char separator = '|';

    /// <summary>
    /// Fields are read by position: 0 index, 1 question, 2 image path, 3 to 6 the four options, 7
    /// option count, 8 answer code, 9 explanation; fields after the tenth are ignored.
    /// </summary>
    static public TopicData StringToTopicData(string str)
    {
        TopicData topicData = new TopicData();
        string[] strArr = str.Split(separator);
        int index = 0;
        // A line with fewer than ten fields returns a TopicData with only its defaults (nAnswerNum
        // 4, empty image path) instead of failing on a missing array element.
        if (strArr.Length < 10)
        {
            return topicData;
        }
        topicData.nIndex = getValue(topicData.nIndex, strArr[index++]);

        string topic = getValue(topicData.nTopic, strArr[index++]);
        // Drops the last parenthesised tail of the question, e.g. "Which sign(12)" becomes "Which
        // sign"; text ending in ")" with no "(" is left as is.
        if (topic.EndsWith(")") && topic.Contains("("))
        {
            int head = topic.LastIndexOf("(");
            topic = topic.Substring(0, head);
        }
        topicData.nTopic = topic;

        topicData.nImagePath = getValue(topicData.nImagePath, strArr[index++]);
        topicData.nAnswer0 = getValue(topicData.nAnswer0, strArr[index++]);
        topicData.nAnswer1 = getValue(topicData.nAnswer1, strArr[index++]);
        topicData.nAnswer2 = getValue(topicData.nAnswer2, strArr[index++]);
        topicData.nAnswer3 = getValue(topicData.nAnswer3, strArr[index++]);
        // Convert.ToInt32 throws FormatException when this field is not a whole number, which
        // stops the whole parse.
        topicData.nAnswerNum = getValue(topicData.nAnswerNum, strArr[index++]);


        // A prefix is added only when missing, so option text already saved with "A." by
        // TopicDataToString is not prefixed twice.
        if (!topicData.nAnswer0.StartsWith("A."))
        {
            topicData.nAnswer0 = "A." + topicData.nAnswer0;
        }
        if (!topicData.nAnswer1.StartsWith("B."))
        {
            topicData.nAnswer1 = "B." + topicData.nAnswer1;
        }
        if (!topicData.nAnswer2.StartsWith("C."))
        {
            topicData.nAnswer2 = "C." + topicData.nAnswer2;
        }
        if (!topicData.nAnswer3.StartsWith("D."))
        {
            topicData.nAnswer3 = "D." + topicData.nAnswer3;
        }





        // The raw answer code is held as a string and decoded only after the explanation and image
        // fields are settled.
        string answer = strArr[index++];
        topicData.nExplain = getValue(topicData.nExplain, strArr[index++]);
        //去掉无用的特殊字符
        if (topicData.nExplain.Length >= 1 && topicData.nExplain[topicData.nExplain.Length - 1] < ' ')
        {
            // Only one trailing control character is removed, e.g. the "\r" left on a CRLF line,
            // so "text\r" becomes "text".
            topicData.nExplain = topicData.nExplain.Remove(topicData.nExplain.Length - 1);
        }

        // The answer codes "0", empty or a single space log an error and return early, so nImage
        // stays false, the image path keeps any extension and nAnswerArray stays empty.
        if (answer.Equals("0") || answer.Equals(string.Empty) || answer.Equals(" "))
        {
            Debug.Log("答案错误");
            return topicData;
        }



        // The same three placeholder values mean the question has no picture.
        if (topicData.nImagePath.Equals("0") || topicData.nImagePath.Equals(string.Empty) || topicData.nImagePath.Equals(" "))
        {
            topicData.nImage = false;
        }
        else
        {
            topicData.nImage = true;
        }


        if (topicData.nImage )
        {
            // Only ".png" and ".PNG" are trimmed, e.g. "sign01.png" becomes "sign01"; mixed case
            // such as ".Png" and other extensions stay.
            if (topicData.nImagePath.EndsWith(".PNG") || topicData.nImagePath.EndsWith(".png"))
            {
                topicData.nImagePath = topicData.nImagePath.Substring(0, topicData.nImagePath.Length - 4);
            }
        }




        // Each character in 1–4, A–D or a–d becomes its zero-based option index as a string, and
        // any other character is skipped; "AC" and "13" both give ["0", "2"], "b,d" gives ["1",
        // "3"].
        for (int i = 0; i < answer.Length; i++)
        {
            char c = answer[i];
            if (c <= '4' && c >= '1')
            {
                int convert = c - '1';
                topicData.nAnswerArray.Add(Convert.ToString(convert));
            }
            else if (c <= 'D' && c >= 'A')
            {
                int convert = c - 'A';
                topicData.nAnswerArray.Add(Convert.ToString(convert));
            }
            else if (c <= 'd' && c >= 'a')
            {
                int convert = c - 'a';
                topicData.nAnswerArray.Add(Convert.ToString(convert));
            }
        }


        // In Chinese mode a LanguageText suffix marks the question as single choice when at most
        // one answer was decoded, otherwise as multiple choice.
        if (GameConfig.nLanguage == (int)Language.Chinese)
        {
            topic = topicData.nTopic;
            if (topicData.nAnswerArray.Count <= 1)
            {
                //单选题
                topicData.nTopic = topic + LanguageText.cur_text_written_answer_single;
            }
            else
            {
                //多选题
                topicData.nTopic = topic + LanguageText.cur_text_written_answer_multi;
            }
        }
        return topicData;
    }


    /// <summary>
    /// Answer indexes go back to one-based digits, e.g. ["0", "2"] becomes "13"; Convert.ToInt32
    /// throws if an entry is not numeric. Other fields are written as stored, so options keep their
    /// letter prefixes.
    /// </summary>
    static public string TopicDataToString(TopicData data)
    {
        string answer = string.Empty;
        for (int i = 0; i < data.nAnswerArray.Count; i++)
        {
            answer += Convert.ToString(Convert.ToInt32(data.nAnswerArray[i]) + 1);
            Debug.Log("answer = " + answer);
        }

        return Convert.ToString(data.nIndex) +
            separator +
            data.nTopic +
            separator +
            data.nImagePath +
            separator +
            data.nAnswer0 +
            separator +
            data.nAnswer1 +
            separator +
            data.nAnswer2 +
            separator +
            data.nAnswer3 +
            separator +
            Convert.ToString(data.nAnswerNum) +
            separator +
            answer +
            separator +
            data.nExplain;
    }
    /// <summary>
    /// Logs every field in one message; answer indexes are joined as stored, zero-based, so ["0",
    /// "2"] shows as "02".
    /// </summary>
    static public void printTpoic(TopicData data)
    {
        string answer = string.Empty;
        for (int i = 0; i < data.nAnswerArray.Count; i++)
        {
            answer += (string)data.nAnswerArray[i];
        }

        string info = string.Empty;
        info = "索引：" + data.nIndex +
              "\n问题:" + data.nTopic +
              "\n图片:" + data.nImage +
              "\n路径" + data.nImagePath +
              "\n答案0:" + data.nAnswer0 +
              "\n答案1:" + data.nAnswer1 +
              "\n答案2:" + data.nAnswer2 +
              "\n答案3:" + data.nAnswer3 +
              "\n答案数:" + data.nAnswerNum +
              "\n正确答案:" + answer +
              "\n解释:" + data.nExplain;
        Debug.Log(info);
    }

    /// 封装
    static private string getValue(string type, string value)
    {
        // The first argument only selects the overload by the target field's type and is never
        // read; a null value becomes an empty string.
        if (value == null)
        {
            return string.Empty;
        }

        return Convert.ToString(value);
    }

    static private bool getValue(bool type, string value)
    {
        return Convert.ToBoolean(value);
    }

    static private int getValue(int type, string value)
    {
        // Convert.ToInt32 returns 0 for null and throws FormatException for text that is not an
        // integer.
        return Convert.ToInt32(value);
    }

    static private DateTime getValue(DateTime type, string value)
    {
        return Convert.ToDateTime(value);
    }
}

/// <summary>
/// Holds one parsed question: display text, option texts, image flag and path, explanation, and the
/// correct answers as zero-based index strings.
/// </summary>
public class TopicData
{
    public string nIndex;
    public string nTopic;

    public bool nImage;
    /// <summary>
    /// Stays 4 unless a line with all ten fields supplies field 7.
    /// </summary>
    public int nAnswerNum = 4;
    
    public string nAnswer0;
    public string nAnswer1;
    public string nAnswer2;
    public string nAnswer3;
    
    /// <summary>
    /// Starts empty, so a line rejected for too few fields still leaves a non-null image path.
    /// </summary>
    public string nImagePath = string.Empty;
    public string nExplain;
    
    

    /// <summary>
    /// Filled by StringToTopicData with strings "0" to "3", which TopicDataToString reads back with
    /// Convert.ToInt32.
    /// </summary>
    public ArrayList nAnswerArray = new ArrayList();
    public ArrayList nAnswerArray_Cur = new ArrayList();

    public bool nSumbit;
}
