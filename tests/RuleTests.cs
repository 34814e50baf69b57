/*
 * Checks the game's rules one at a time on a fresh scene. Most tests take a surface block of
 * scene1, give it a tag and material, send it React with a number and read the resulting statics.
 * The others set prefs or statics directly and read labels, log lines and button textures. The
 * Block and HitsToBreak helpers let each rule be checked without playing down to the depth where
 * that block appears.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
	// A surface block of the level, given the tag and material that MainSc would give it.
	static GameObject Block(string tag, string material)
	{
		// Takes the first clone still tagged zazaz; retagging it makes the next call pick another
		// block, unless the new tag is zazaz again. The Material gets a null shader and serves
		// only to carry the name.
		var block = Engine.Objects().First(g => g.name == "prefab(Clone)" && g.tag == "zazaz");
		block.tag = tag;
		block.GetComponent<Renderer>().sharedMaterial = new Material((Shader)null) { name = material };
		return block;
	}

	/// <summary>
	/// Runs a fresh scene with the given extra damage, then sends up to 10 React 1 hits, running
	/// "1" after each; the result is the hit that removed the block, or 0 if ten were not enough.
	/// </summary>
	static int HitsToBreak(string material, int extra)
	{
		Play.Start("scene1");
		HeroMove.dopdamage = extra;
		var block = Block("zazaz", material);
		for (int hits = 1; hits <= 10; hits++)
		{
			block.SendMessage("React", 1);
			Play.Run("1");
			if (Play.Gone(block)) return hits;
		}
		return 0;
	}

	[Fact]
	public void PickDamageByTierAndLevel()
	{
		// Hits needed: zemlya1 1, zemlya2 2, z2iron 1 with 20 extra damage, z3cryst 3, zemlya4 2
		// and zemlya5 7; bzem1 does not break within 10 hits even with 300 extra.
		Assert.Equal(1, HitsToBreak("zemlya1", 0));
		Assert.Equal(2, HitsToBreak("zemlya2", 0));
		Assert.Equal(1, HitsToBreak("z2iron", 20));
		Assert.Equal(3, HitsToBreak("z3cryst", 0));
		Assert.Equal(2, HitsToBreak("zemlya4", 0));
		Assert.Equal(7, HitsToBreak("zemlya5", 0));
		Assert.Equal(0, HitsToBreak("bzem1", 300));
	}

	[Fact]
	public void LootIsCappedAndOxygenClamped()
	{
		Play.Start("scene1", ("zlatopref", 99), ("ironpref", 3));
		// Gold already at 99 stays at 99. At depth 160 an iron block gives 1 uranium and leaves
		// iron at 3.
		Block("zlato", "z1zoloto").SendMessage("React", 2);
		Assert.Equal(99, MainSc.zlatoint);
		MainSc.glub = 160;
		Block("iron", "z6iron").SendMessage("React", 2);
		Assert.Equal(3, MainSc.ironint);
		Assert.Equal(1, MainSc.uranint);
		// z1kis oxygen stops at 100, so 95 becomes 100; z2kis adds 10, so 50 becomes 60.
		HeroMove.live = 95;
		Block("kis", "z1kis").SendMessage("React", 2);
		Assert.Equal(100, HeroMove.live);
		HeroMove.live = 50;
		Block("kis", "z2kis").SendMessage("React", 2);
		Assert.Equal(60, HeroMove.live);
	}

	[Fact]
	public void GasKillsAndDynamiteGivesNoLoot()
	{
		Play.Start("scene1");
		var gold = Block("zlato", "z1zoloto");
		// React 3 removes gold with no loot and no harm. z7iron kills on React 1 under the zlato
		// tag and on React 3 under zazaz, each time playing sndgas and adding one gasor.
		gold.SendMessage("React", 3);
		Play.Run("1");
		Assert.True(Play.Gone(gold));
		Assert.Equal(0, MainSc.zlatoint);
		Assert.Equal(100, HeroMove.live);
		Block("zlato", "z7iron").SendMessage("React", 1);
		Assert.Equal(0, HeroMove.live);
		Assert.Equal(0, MainSc.zlatoint);
		Assert.Contains("sound sndgas", Engine.log);
		Assert.Equal(1, Play.Count("gasor(Clone)"));
		HeroMove.live = 100;
		Block("zazaz", "z7iron").SendMessage("React", 3);
		Assert.Equal(0, HeroMove.live);
		Assert.Equal(2, Play.Count("gasor(Clone)"));
	}

	[Fact]
	public void ExplosivesRefusedDeepOrWhileDrilling()
	{
		Play.Start("scene1", ("grenpref", 2), ("grenpref2", 2));
		Play.Run("startuem", "5");
		Play.Obj("hero").transform.position = new Vector3(0, -210, 0);
		// At y -210, X and C each log exactly one "sound nonos" line and both stocks stay at 2;
		// while drilling they are refused without that sound.
		string refused = Play.Run("1", "X", "C");
		Assert.Equal(2, MainSc.grenint);
		Assert.Equal(2, MainSc.grenint2);
		Assert.Equal(2, refused.Split('\n').Count(l => l == "sound nonos"));

		Play.Start("scene1", ("grenpref", 2), ("grenpref2", 2), ("updrillpref", 1));
		string drilling = Play.Run("startuem", "5", "X", "C");
		Assert.Equal(2, MainSc.grenint);
		Assert.Equal(2, MainSc.grenint2);
		Assert.DoesNotContain("sound nonos", drilling);
	}

	[Fact]
	public void WebMessageWithFewerValuesOrNotANumber()
	{
		Play.Start("menu");
		// Missing values become 999, and a value that is not a number ends in a FormatException in
		// the log.
		Assert.Contains("V2: 7, 999, 999, 999", Play.Run("getInfoFunc 7"));
		Assert.Contains("error: FormatException: The input string 'x' was not in a correct format.", Play.Run("getInfoFunc 5,x"));
		Assert.Contains("V2: 1, 2, 999, 999", Play.Run("getInfoFunc 1,2"));
	}

	[Fact]
	public void UnknownLanguageLeavesPlaceholders()
	{
		// An id outside the known languages leaves the texts at their keys, s1 and s4.
		string shown = Play.Start("menu", ("LangID", 7));
		Assert.Contains("langText: s1", shown);
		Assert.Contains("playText: s4", shown);
	}

	[Fact]
	public void InterstitialOnEveryTenthDeath()
	{
		Play.Start("scene1");
		for (int death = 1; death <= 10; death++)
		{
			HeroMove.live = HeroMove.maxlive;
			Play.Run("startuem", "2");
			HeroMove.live = -1;
			// Only the tenth death shows ad 128, and Global.adsint is 0 afterwards.
			Assert.Equal(death == 10, Play.Run("1").Contains("ad shown 128"));
		}
		Assert.Equal(0, Global.adsint);
	}

	[Theory]
	[InlineData(0, 0, 10, 15, 0, "btext1", "btext1_2", "btext2", "u1v0")]
	[InlineData(1, 1, 40, 49, 0, "btext1_2", "btext1", "btext2", "u1v1")]
	[InlineData(2, 2, 50, 9, 20, "btext1", "btext1", "btext2_2", "u1v2")]
	[InlineData(3, 3, 0, 0, 0, "btext1", "btext1", "btext2_2", "u1v3")]
	public void UpgradeButtonsGreyedByLevelAndCost(int pick, int bag, int gold, int iron, int crystal, string but1, string but2, string but3, string up1)
	{
		// Each row gives pick and bag levels, gold, iron and crystal, then the expected textures,
		// where _2 marks a greyed button. Level 0 with 10 gold and 15 iron greys but2 only; level
		// 1 with 40 and 49 greys but1; level 2 with 50 gold, 9 iron and 20 crystal greys but3; up1
		// runs from u1v0 to u1v3 with the pick level.
		Play.Start("scene1", ("upkirkapref", pick), ("upkispref", bag), ("zlatopref", gold), ("ironpref", iron), ("crystpref", crystal));
		Play.Obj("buymenu").SetActive(true);
		Play.Run("1");
		Assert.Equal(but1, Play.Get<GUITexture>("but1").texture.name);
		Assert.Equal(but2, Play.Get<GUITexture>("but2").texture.name);
		Assert.Equal(but3, Play.Get<GUITexture>("but3").texture.name);
		Assert.Equal(up1, Play.Get<GUITexture>("up1").texture.name);
	}
}
