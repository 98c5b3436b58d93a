/*
 * Checks the wrappers over the native survey structs. These are Routing over CFiltre, Scenario
 * over CVersion and Language over an engine-allocated CLanguage, along with BstrHandle release and
 * the native swap helper. Each test fills a struct directly, passes a pointer to it, and compares
 * what the wrapper reads against the fields. Setters are checked by reading the struct back, which
 * shows that writes go through the pointer. Release paths are checked through Module1, whose
 * release functions throw on a handle or language that is no longer live.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace WelviTix.Tests
{
	public unsafe class WelviTixTests
	{
		[Fact]
		public void RoutingReadsRuleAndSetsShowOnNextRead()
		{
			// fixed pins both literals, so their null-terminated char pointers stay valid while
			// the wrapper reads them.
			fixed (char* n = "Rule A", c = "Q1 = 2")
			{
				CFiltre f = new CFiltre
				{
					id = 7, createdBy = 11, updatedBy = 12, deletedBy = 13, isDeleted = true,
					name = new ATL.WideCharBuffer { text = n }, condition = new ATL.WideCharBuffer { text = c },
					startQuestionId = 4, position = 5, before = true, after = true
				};
				// Passing null as the first two constructor arguments is enough for every member
				// that this test reads.
				Routing r = new Routing(null, null, &f);
				Assert.Equal((7, 11, 12, 13, true, 4, 5), (r.Id, r.CreatedBy, r.UpdatedBy, r.DeletedBy, r.IsDeleted(), r.StartQuestionId, r.Position));
				Assert.Equal(("Rule A", "Q1 = 2"), (r.Name, r.Condition));
				// Flags that were never set read false, so only before and after read true.
				Assert.Equal((false, true, false, true, false), (r.IsRunIfNotAsked, r.IsBefore, r.IsDuring, r.IsAfter, r.IsEdits));

				r.Id = 70;
				r.StartQuestionId = 40;
				r.Position = 50;
				r.IsRunIfNotAsked = true;
				r.IsBefore = false;
				r.IsDuring = true;
				r.IsAfter = false;
				r.IsEdits = true;
				Assert.Equal((70, 40, 50), (r.Id, r.StartQuestionId, r.Position));
				Assert.Equal((true, false, true, false, true), (r.IsRunIfNotAsked, r.IsBefore, r.IsDuring, r.IsAfter, r.IsEdits));
				// The struct fields must hold the new values, so each setter writes into f itself.
				Assert.Equal((70, 40, 50, true, false, true, false, true),
					(f.id, f.startQuestionId, f.position, f.runIfNotAsked, f.before, f.during, f.after, f.edits));
			}
		}

		/// <summary>
		/// Each row gives an action code, the noScript flag and the expected parameter keys, joined
		/// in the map's order. With noScript set, code 4 drops Script, and the unknown code 99
		/// gives an empty map.
		/// </summary>
		[Theory]
		[InlineData(5, false, "ElseValue,SkipQuestion,Value")]
		[InlineData(4, false, "Mode,Script")]
		[InlineData(4, true, "Mode")]
		[InlineData(99, false, "")]
		public void ActionParameterKeysFollowActionCode(int code, bool noScript, string keys)
		{
			CFiltre f = new CFiltre { actionCode = code, noScript = noScript };
			IDictionary<string, IRoutingActionParameter> map = new Routing(null, null, &f).ActionParameters;
			Assert.Equal(keys, string.Join(",", map.Keys));
			// Every listed key must map to a real parameter object.
			Assert.All(map.Values, Assert.NotNull);
		}

		[Fact]
		public void CaptionsForCode10AreTheFiveSortAndExclusionCaptions()
		{
			CFiltre f = new CFiltre { actionCode = 10 };
			IDictionary<RoutingCaptionType, IRoutingCaption> captions = new Routing(null, null, &f).Captions;
			RoutingCaptionType[] expected =
			{
				RoutingCaptionType.krcSortVariable, RoutingCaptionType.krcSortError, RoutingCaptionType.krcSortStayQuota,
				RoutingCaptionType.krcSortFlush, RoutingCaptionType.krcExclusionParameters
			};
			// The captions must come back in exactly this order, and each caption's Type must
			// equal the key it is stored under.
			Assert.Equal(expected, captions.Keys);
			Assert.All(captions, kv => Assert.Equal(kv.Key, kv.Value.Type));
		}

		[Fact]
		public void TargetsAreThePagesInOrderAndResetWalksThemAgain()
		{
			// The ids are unsorted, so expecting 12, 15, 9 shows that targets keep storage order.
			// The stackalloc memory lasts for the whole test.
			int* pages = stackalloc int[] { 12, 15, 9 };
			CFiltre f = new CFiltre { pageIds = pages, pageCount = 3 };
			IRoutingTargetCollection targets = new Routing(null, null, &f).Targets;

			List<int> ids = new List<int>();
			foreach (IRoutingTarget t in targets)
			{
				Assert.Equal(RoutingTargetType.krtPagedef, t.Type);
				ids.Add(t.Id);
			}
			Assert.Equal(new[] { 12, 15, 9 }, ids);

			using IEnumerator<IRoutingTarget> e = targets.GetEnumerator();
			// The same enumerator runs twice. Once exhausted, MoveNext stays false, and Reset must
			// restart it at the first page.
			for (int pass = 0; pass < 2; pass++)
			{
				List<int> walked = new List<int>();
				while (e.MoveNext())
					walked.Add(e.Current.Id);
				Assert.Equal(new[] { 12, 15, 9 }, walked);
				Assert.False(e.MoveNext());
				e.Reset();
			}
		}

		[Fact]
		public void ScenarioReadsVersionAndWritesId()
		{
			fixed (char* n = "Pilot", d = "First wave")
			{
				CVersion v = new CVersion
				{
					id = 3, createdBy = 21, updatedBy = 22, deletedBy = 23, isDeleted = true,
					name = new ATL.WideCharBuffer { text = n }, description = new ATL.WideCharBuffer { text = d }
				};
				Scenario s = new Scenario(null, null, &v);
				Assert.Equal((3, 21, 22, 23, true), (s.Id, s.CreatedBy, s.UpdatedBy, s.DeletedBy, s.IsDeleted()));
				Assert.Equal(("Pilot", "First wave"), (s.Name, s.Description));

				s.Id = 30;
				// The setter writes through the pointer, so v.id shows the new value as well.
				Assert.Equal((30, 30), (s.Id, v.id));
			}
		}

		[Fact]
		public void LanguageReadsAndIsLeftAloneWhenNotOwned()
		{
			CLanguage* p = Module1.NewLanguage();
			fixed (char* n = "Français")
			{
				*p = new CLanguage { id = 1036, localName = new ATL.WideCharBuffer { text = n } };
				// Passing false means the language is not owned, so Dispose must leave it
				// allocated. The DeleteLanguage call below would throw if Dispose had freed it.
				Language language = new Language(p, false);
				Assert.Equal((1036, "Français"), (language.Id, language.LocalName));
				language.Dispose();
			}
			Module1.DeleteLanguage(p);
		}

		[Fact]
		public void OwnedLanguageIsReleasedOnce()
		{
			CLanguage* p = Module1.NewLanguage();
			// For an owned language, the first Dispose frees it and the second does nothing.
			// DeleteLanguage then throws because the language is no longer live.
			Language language = new Language(p, true);
			language.Dispose();
			language.Dispose();
			Assert.Throws<InvalidOperationException>(() => Module1.DeleteLanguage(p));
		}

		[Fact]
		public void BstrHandleReleaseReleasesOnceThenDoesNothing()
		{
			BstrHandle handle = default;
			uint h = Module1.NewHandle();
			*(uint*)&handle = h;
			BstrHandle.Release(&handle);
			BstrHandle.Release(&handle);
			Assert.Equal(0u, *(uint*)&handle);
			Assert.Throws<InvalidOperationException>(() => Module1.chd(h));
		}

		[Fact]
		public void SwapExchangesTheTwoValues()
		{
			byte a = 1, b = 2;
			// Each byte is reinterpreted as a NativeSwapHelper, and Swap must exchange their
			// contents, turning 1, 2 into 2, 1.
			std.NativeSwapHelper.Swap((std.NativeSwapHelper*)&a, (std.NativeSwapHelper*)&b);
			Assert.Equal(new byte[] { 2, 1 }, new[] { a, b });
		}
	}
}
