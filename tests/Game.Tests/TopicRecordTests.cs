/*
 * Feeds pipe-separated question records to TopicDanalysis and checks the TopicData fields it
 * fills, the string TopicDataToString writes back, and what malformed records give.
 */
using System;
using Xunit;

/// <summary>The question record parser, TopicDanalysis.StringToTopicData, called in-process.</summary>
public class TopicRecordTests
{
	[Fact]
	public void ASingleAnswerRecordIsParsedIntoItsFields()
	{
		// "(x)" is dropped from the question, ".png" from the image path and the trailing \r from
		// the explanation. Answers gain a letter prefix unless they already have one, and
		// lowercase b gives index "1".
		TopicData data = TopicDanalysis.StringToTopicData("7|Question 7(x)|sign.png|Answer A|B.Answer B|Answer C|Answer D|3|b|Explanation 7\r");
		Assert.Equal("7", data.nIndex);
		Assert.StartsWith("Question 7", data.nTopic);
		Assert.DoesNotContain("(x)", data.nTopic);
		Assert.True(data.nImage);
		Assert.Equal("sign", data.nImagePath);
		Assert.Equal(new[] { "A.Answer A", "B.Answer B", "C.Answer C" }, new[] { data.nAnswer0, data.nAnswer1, data.nAnswer2 });
		Assert.Equal(3, data.nAnswerNum);
		Assert.Equal(new object[] { "1" }, data.nAnswerArray.ToArray());
		Assert.Equal("Explanation 7", data.nExplain);
	}

	[Fact]
	public void AMultiAnswerRecordKeepsEveryAnswerAndReadsBackFromItsOwnString()
	{
		TopicData data = TopicDanalysis.StringToTopicData("2|Question 2|0|Answer A|Answer B|Answer C|Answer D|4|AC|Explanation 2");
		Assert.False(data.nImage);
		Assert.Equal(new object[] { "0", "2" }, data.nAnswerArray.ToArray());
		string line = TopicDanalysis.TopicDataToString(data);
		// The answers "AC", read as indexes 0 and 2, are written back one-based as "13", and that
		// string parses back to the same record.
		Assert.Contains("|4|13|", line);
		Assert.Equal(line, TopicDanalysis.TopicDataToString(TopicDanalysis.StringToTopicData(line)));
	}

	[Fact]
	public void BadRecordsGiveNoQuestionOrNoAnswers()
	{
		// A record cut after four fields gives no index, a correct-answer field of 0 gives no
		// answers, and a non-numeric count throws.
		Assert.Null(TopicDanalysis.StringToTopicData("3|Question 3|0|Answer A").nIndex);
		TopicData noAnswer = TopicDanalysis.StringToTopicData("4|Question 4|still.png|A|B|C|D|4|0|Explanation 4");
		Assert.Empty(noAnswer.nAnswerArray);
		Assert.False(noAnswer.nImage);
		Assert.Throws<FormatException>(() => TopicDanalysis.StringToTopicData("5|Question 5|0|A|B|C|D|four|1|Explanation 5"));
	}
}
