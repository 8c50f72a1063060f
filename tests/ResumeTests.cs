/*
 * Exercises the resume editor: a personal-information page with a picture upload, then eight
 * sections each saved through its own form. The Sections table drives the loops, while helpers
 * save a section through its form's hidden fields and count a user's rows across all nine tables.
 * The tests check that each section keeps one row per user that later saves overwrite, that the
 * view shows stored values, that deletion clears only the owner's rows, and that logged-out
 * requests change nothing.
 */
namespace OnlineJobPortal.Tests;

public class ResumeTests
{
    // Section page, its form's action, its table, and one field with the value posted to it.
    static readonly (string Page, string Action, string Table, string Field)[] Sections =
    [
        ("Academics", "UpdateAcademics", "Academic", "Degree_Level"),
        ("Experiences", "UpdateExperience", "Experience", "City"),
        ("Projects", "UpdateProject", "Project", "ProjectTitle"),
        ("Languages", "UpdateLanguage", "Language", "Language1"),
        ("Skills", "UpdateSkill", "Skill", "LastUsed"),
        ("References", "UpdateReference", "Reference", "ReferenceType"),
        ("Honours", "UpdateHonour", "Honour", "Award_Title"),
        ("TargetJobs", "UpdateTargetJob", "TargetJob", "JobTitle"),
    ];

    /// <summary>
    /// Fetches the section page first so its hidden fields are posted back with the one field, and
    /// asserts the form targets the expected action.
    /// </summary>
    static async Task<string> Save(Visitor user, string page, string action, string field, string value)
    {
        var form = await user.Get("/Resume/" + page);
        Assert.Contains($"action=\"/Resume/{action}\"", form);
        return await user.Post("/Resume/" + action, [.. Visitor.Hidden(form), (field, value)]);
    }

    /// <summary>
    /// Posts multipart with the three-byte picture under the given file name; the form page must
    /// have been fetched first for its hidden fields.
    /// </summary>
    static Task<string> SaveInfo(Visitor user, string form, string city, string picture = "photo.png") =>
        user.Upload("/Resume/UpdateInfo", "picture", picture, [.. Visitor.Hidden(form), ("City", city), ("Gender", "F")]);

    /// <summary>
    /// Returns nine comma-joined counts, the eight section tables in Sections order then
    /// PersonalInfo, keyed by UserId; a complete resume gives 1,1,1,1,1,1,1,1,1.
    /// </summary>
    static string Rows(Visitor user) => string.Join(",", Sections.Select(s => s.Table).Append("PersonalInfo").Select(table =>
        Visitor.Sql($"select count(*) from \"{table}\" where {(table == "PersonalInfo" ? "UserId" : "UserID")} = @p1", user.Id)));

    [Fact]
    public async Task MenuLinksEverySectionAndPage()
    {
        var user = await Visitor.SignedUp("User");
        foreach (var menu in new[] { "ResumeManagement", "EditResume" })
        {
            var page = await user.Get("/Resume/" + menu);
            foreach (var link in Sections.Select(s => s.Page).Concat(["PersonalInformation", "ViewResume", "DeleteResume", "ResumeinPDF"]))
                Assert.Contains($"href=\"/Resume/{link}\"", page);
        }
    }

    [Fact]
    public async Task SectionsAreAddedOnceThenUpdatedInPlace()
    {
        var user = await Visitor.SignedUp("User");
        await SaveInfo(user, await user.Get("/Resume/PersonalInformation"), "Lahore");
        // Saving personal information moves on to the first section, Academics.
        Assert.Equal("/Resume/Academics", user.Landed);
        foreach (var s in Sections)
            await Save(user, s.Page, s.Action, s.Field, "first");
        // Saving the last section, TargetJobs, lands on the resume view.
        Assert.Equal("/Resume/ViewResume", user.Landed);
        var form = await user.Get("/Resume/PersonalInformation");
        Assert.Contains("name=\"City\" type=\"text\" value=\"Lahore\"", form);
        await SaveInfo(user, form, "Karachi");
        foreach (var s in Sections)
        {
            Assert.Contains("value=\"first\"", await user.Get("/Resume/" + s.Page));
            await Save(user, s.Page, s.Action, s.Field, "second");
            // The Languages form's field Language1 is stored in a column named Language.
            var column = s.Field == "Language1" ? "Language" : s.Field;
            // group_concat over all the user's rows returning just "second" shows the save
            // replaced the first row instead of adding one.
            Assert.Equal("second", Visitor.Sql($"select group_concat(\"{column}\") from \"{s.Table}\" where UserID = @p1", user.Id));
        }
        Assert.Equal("Karachi", Visitor.Sql("select group_concat(City) from PersonalInfo where UserId = @p1", user.Id));
        Assert.Equal("1,1,1,1,1,1,1,1,1", Rows(user));
        // The picture is stored under Gallery, named by the user's id with the uploaded extension.
        Assert.True(File.Exists(Path.Combine(Visitor.WebRoot, $"Gallery/{user.Id}.png")));
    }

    [Fact]
    public async Task ViewResumeShowsWhatWasStored()
    {
        var user = await Visitor.SignedUp("User");
        await SaveInfo(user, await user.Get("/Resume/PersonalInformation"), "Multan");
        var other = await Visitor.SignedUp("User");
        await SaveInfo(other, await other.Get("/Resume/PersonalInformation"), "Sibi");
        await SaveInfo(user, await user.Get("/Resume/PersonalInformation"), "Multan", "page.aspx");
        // Re-saving with an .aspx picture must not put such a file into Gallery.
        Assert.Empty(Directory.GetFiles(Path.Combine(Visitor.WebRoot, "Gallery"), "*.aspx"));
        await Save(user, "Skills", "UpdateSkill", "Skill1", "Welding");
        var page = await user.Get("/Resume/ViewResume");
        // The view still points at the .png saved first, so the rejected upload did not replace
        // it.
        Assert.Contains($"src=\"/Gallery/{user.Id}.png\"", page);
        Assert.Contains("City: Multan", page);
        Assert.Contains("Skill1: Welding", page);
    }

    [Fact]
    public async Task DeleteRemovesEveryRowOfTheOwnResumeOnly()
    {
        var user = await Visitor.SignedUp("User");
        var other = await Visitor.SignedUp("User");
        foreach (var who in new[] { user, other })
        {
            await SaveInfo(who, await who.Get("/Resume/PersonalInformation"), "Quetta");
            foreach (var s in Sections)
                await Save(who, s.Page, s.Action, s.Field, "kept");
        }
        var page = await user.Get("/Resume/DeleteResume");
        Assert.Contains($"action=\"/Resume/Delete1/{user.Id}\"", page);
        // Posting the user's own form to another user's id must not delete that user's rows.
        await user.Post($"/Resume/Delete1/{other.Id}", Visitor.Hidden(page));
        Assert.Equal("1,1,1,1,1,1,1,1,1", Rows(other));
        await user.Get($"/Resume/Delete1/{user.Id}");
        await new Visitor().Post($"/Resume/Delete1/{user.Id}");
        // Neither a GET nor a logged-out POST to the delete URL removes anything; only the owner's
        // POST does.
        Assert.Equal("1,1,1,1,1,1,1,1,1", Rows(user));
        await user.Post($"/Resume/Delete1/{user.Id}", Visitor.Hidden(page));
        Assert.Equal("/Resume/ResumeManagement", user.Landed);
        // All nine tables, PersonalInfo included, are emptied for this user.
        Assert.Equal("0,0,0,0,0,0,0,0,0", Rows(user));
        Assert.Equal("1,1,1,1,1,1,1,1,1", Rows(other));
    }

    [Fact]
    public async Task PrintPageAndLoggedOutRequests()
    {
        var user = await Visitor.SignedUp("User");
        Assert.Contains("href=\"/Resume/ViewResume\"", await user.Get("/Resume/ResumeinPDF"));
        var stranger = new Visitor();
        foreach (var page in new[] { "ResumeManagement", "ViewResume", "Skills" })
            Assert.Contains("action=\"/Home/VerifyUser\"", await stranger.Get("/Resume/" + page));
        // A logged-out post naming another user's UserID must not add a Skill row.
        await stranger.Post("/Resume/UpdateSkill", ("UserID", user.Id.ToString()), ("LastUsed", "x"));
        Assert.Equal("0", Visitor.Sql("select count(*) from Skill where UserID = @p1", user.Id));
    }
}
