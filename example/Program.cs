// Lays out one routing rule, one scenario version and one language with the engine stand-in,
// prints what the wrapper classes read back, then fills a message map and prints it in order.
using System;
using System.Collections.Generic;
using System.Linq;
using WelviTix;

// The block is unsafe because it pins strings, allocates on the stack and takes the address of
// local structs.
unsafe
{
	// The strings are pinned only inside this block, so the char pointers in each WideCharBuffer,
	// and every wrapper built on them, must not be used after it closes.
	fixed (char* ruleName = "Skip to end", condition = "Q1 = 2", scenarioName = "Pilot",
		description = "First wave", localName = "Français")
	{
		// The page ids live on the stack, and pageCount must match the length of this array, here
		// 2.
		int* pages = stackalloc int[] { 12, 15 };
		CFiltre filtre = new CFiltre
		{
			name = new ATL.WideCharBuffer { text = ruleName },
			condition = new ATL.WideCharBuffer { text = condition },
			actionCode = 2,
			pageIds = pages,
			pageCount = 2
		};
		// The wrapper holds the address of the local filtre, so routing must not outlive this
		// block.
		Routing routing = new Routing(null, null, &filtre);
		Console.WriteLine("Rule: " + routing.Name);
		Console.WriteLine("Condition: " + routing.Condition);
		Console.WriteLine("Action parameters: " + string.Join(", ", routing.ActionParameters.Keys));
		Console.WriteLine("Captions: " + string.Join(", ", routing.Captions.Keys));
		// Each target is built as it is enumerated, from the rule's current target type and
		// position.
		Console.WriteLine("Targets: " + string.Join(", ", routing.Targets.Select(t => t.Type + " " + t.Id)));

		CVersion version = new CVersion
		{
			name = new ATL.WideCharBuffer { text = scenarioName },
			description = new ATL.WideCharBuffer { text = description }
		};
		Scenario scenario = new Scenario(null, null, &version);
		Console.WriteLine("Scenario: " + scenario.Name + " (" + scenario.Description + ")");

		CLanguage lang = new CLanguage { id = 1036, localName = new ATL.WideCharBuffer { text = localName } };
		// The using statement disposes the wrapper at the end of this statement, while lang is
		// still in scope.
		using (Language language = new Language(&lang))
			Console.WriteLine("Language: " + language.Id + " " + language.LocalName);
	}
}

// MessageMap keeps its entries in ascending key order, and its indexer setter either adds the key
// or overwrites its text.
IDictionary<SurveyMessage, string> messages = new cliext.MessageMap();
messages[(SurveyMessage)2] = "Thank you for your answers.";
// Key 1 is set after key 2 but is linked in before it, so the loop prints message 1 first.
messages[(SurveyMessage)1] = "Welcome to the survey.";
foreach (KeyValuePair<SurveyMessage, string> message in messages)
	Console.WriteLine("Message " + (int)message.Key + ": " + message.Value);
