/*
 * Each test builds a fresh list from Variables(), so no test sees another's changes. The list has
 * top-level values and a Model list item whose children refer to INDEX and to each other, with the
 * environment added under Env. The tests check what that list gives for token text, EnabledSource
 * expressions, array input and copies.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2.Tests.Framework;

/// <summary>
/// The rules the template build rests on: token expansion, dotted lookup (Env), EnabledSource,
/// array value input and duplicate copies.
/// </summary>
public class VariableFrameworkTests
{
    private static VariableList Variables()
    {
        var variables = new VariableList
        {
            new StringVariable { Name = "Name", Value = "truck" },
            new IntegerVariable { Name = "INDEX", Value = 3 },
            new BooleanVariable { Name = "On", Value = true },
            new ListItemVariable
            {
                Name = "Model",
                Value = "ne",
                ChildVariables =
                [
                    new StringVariable { Name = "SkinPath", Value = "ne_{{Model.SkinNames[{{INDEX-1}}]}}" },
                    new StringArrayVariable { Name = "SkinNames", Value = ["a", "b", "c"] },
                    new StringVariable { Name = "Hookup", Value = "f_window" }
                ]
            }
        };
        // AddEnviromentVariables puts the given variables under a single variable named Env,
        // reached with dotted names such as Env.TempModBuildDirectory.
        variables.AddEnviromentVariables([new StringVariable { Group = "Enviroment", Name = "TempModBuildDirectory", Value = "/tmp/build/" }]);
        return variables;
    }

    /// <summary>
    /// Inner tokens expand first: {{INDEX-1}} is 3 - 1 = 2, SkinNames[2] is "c" because indexes
    /// start at zero, and SkinPath expands its own tokens, giving x_ne_c. :D2 formats 3 as "03". An
    /// unknown token stays as written while the others still expand.
    /// </summary>
    [Theory]
    [InlineData("{{Name}}.sii", "truck.sii")]
    [InlineData("{{Model.Hookup}}", "f_window")]
    [InlineData("skin_{{INDEX:D2}}", "skin_03")]
    [InlineData("{{INDEX-1}}", "2")]
    [InlineData("{{Model.SkinNames[{{INDEX-1}}]}}", "c")]
    [InlineData("x_{{Model.SkinPath}}", "x_ne_c")]
    [InlineData("{{Env.TempModBuildDirectory}}def", "/tmp/build/def")]
    [InlineData("{{Missing}}/{{Name}}", "{{Missing}}/truck")]
    public void ProcessVariablesExpandsEachForm(string text, string expected)
    {
        Assert.Equal(expected, Variables().ProcessVariables(text));
    }

    [Fact]
    public void EnvValuesAreFoundDottedOnceAfterRepeatedAdds()
    {
        var variables = Variables();
        // A second add replaces the value under the same Env rather than adding another Env, and a
        // name that Env lacks gives null.
        variables.AddEnviromentVariables([new StringVariable { Name = "TempModBuildDirectory", Value = "/other/" }]);

        Assert.Single(variables, v => v.Name == "Env");
        Assert.Equal("/other/", variables.GetString("Env.TempModBuildDirectory"));
        Assert.Null(variables.GetString("Env.DdsExportFormat"));
    }

    /// <summary>
    /// [Name] holds when the variable is true or, for other variables, set. A trailing ! negates
    /// it, ={a,b} matches any listed value, and != excludes the listed values. &amp; and | combine
    /// terms: in [Model]={x}|[On] the first term is false and On is true, so the result is true. An
    /// unknown name is false.
    /// </summary>
    [Theory]
    [InlineData("[On]", true)]
    [InlineData("[On]!", false)]
    [InlineData("[Model]={x,ne}", true)]
    [InlineData("[Model]!={ne}", false)]
    [InlineData("[Model.Hookup]={f_window}", true)]
    [InlineData("[On]&[Model]={x}", false)]
    [InlineData("[Model]={x}|[On]", true)]
    [InlineData("[Missing]", false)]
    public void EnabledSourceIsEvaluated(string enabledSource, bool expected)
    {
        var variable = new StringVariable { EnabledSource = enabledSource };

        Assert.Equal(expected, variable.TestEnabled(Variables()));
    }

    [Fact]
    public void EnabledSourceNamesGiveTheTopLevelNames()
    {
        // Only the part before the first dot is kept, in order of appearance; Truck need not exist
        // in any list.
        var variable = new StringVariable { EnabledSource = "[Truck.Hookup]={f_window}&[On]!" };

        Assert.Equal(["Truck", "On"], variable.EnabledSourceNames());
    }

    public static TheoryData<object> ArrayInputs => new()
    {
        new[] { "a", "b" },
        new List<object> { "a", "b" },
        new object[] { "a", "b" }
    };

    [Theory]
    [MemberData(nameof(ArrayInputs))]
    public void ArraySetValueTakesEachInputForm(object input)
    {
        var variable = new StringArrayVariable();
        variable.SetValue(input);

        Assert.Equal(["a", "b"], variable.Value);
        // A value that is not a sequence is refused with ArgumentException.
        Assert.Throws<ArgumentException>(() => variable.SetValue(42));
    }

    [Fact]
    public void DuplicateIsIndependentOfTheOriginal()
    {
        var original = (ListItemVariable)Variables().FindVariable("Model");
        var copy = (ListItemVariable)original.Duplicate();

        copy.ChildVariables.SetValue("Hookup", "set_glass");
        copy.SetValue("x");

        Assert.Equal("f_window", original.ChildVariables.GetString("Hookup"));
        Assert.Equal("ne", original.Value);
        Assert.NotEqual(original.Id, copy.Id);
        // The call works on a null list, which C# allows only for an extension method, and it
        // gives null.
        Assert.Null(((VariableList)null).Duplicate());
    }
}
