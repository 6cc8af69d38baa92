/*
 * Checks by reflection that the constant dialog keys of DialogIds are shaped as expected, and
 * checks the two helpers that pick a key for a side.
 */
using System.Linq;
using System.Reflection;
using Celeste;
using Celeste.Mod.MovementLinter;
using Xunit;

namespace MovementLinter.Tests;

public class DialogIdsTests
{
    [Fact]
    public void KeysCarryThePrefixAndTheirSegments()
    {
        // IsLiteral keeps only const fields, so static readonly fields are not checked here.
        FieldInfo[] constants = typeof(DialogIds).GetFields().Where(field => field.IsLiteral).ToArray();
        foreach (FieldInfo field in constants)
        {
            string value = (string)field.GetRawConstantValue();
            if (field.Name.EndsWith("Portrait"))
            {
                // Portrait constants are inline portrait tags and not dialog keys: a brace, the
                // word portrait, an upper-case name, one word and a closing brace.
                Assert.Matches(@"^\{portrait [A-Z]+ \w+\}$", value);
            }
            else
            {
                Assert.StartsWith("MOVEMENT_LINTER", value);
            }
        }

        Assert.All(constants.Where(field => field.Name.StartsWith("LintResponse")),
            field => Assert.StartsWith("MOVEMENT_LINTER_RESPONSE", (string)field.GetRawConstantValue()));
        Assert.All(new[] { DialogIds.BadelineChaser, DialogIds.AngryOshiro, DialogIds.Snowball, DialogIds.Seeker },
            key => Assert.StartsWith("MOVEMENT_LINTER_HAZARD_", key));
    }

    [Fact]
    public void SideHelpersGiveEachSidesKeyAndNothingForOthers()
    {
        // (AreaMode)3 is not a declared side, and both helpers must give an empty string for it.
        AreaMode[] sides = { AreaMode.Normal, AreaMode.BSide, AreaMode.CSide, (AreaMode)3 };
        Assert.Equal(new[] { DialogIds.SideAShort, DialogIds.SideBShort, DialogIds.SideCShort, "" },
            sides.Select(DialogIds.ShortIdForSide));
        Assert.Equal(new[] { DialogIds.ASideFull, DialogIds.BSideFull, DialogIds.CSideFull, "" },
            sides.Select(DialogIds.FullIdForSide));
    }
}
