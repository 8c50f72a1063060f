/*
 * Checks the job seeker's pages: the full job list, category lists, job detail with its apply
 * form, the apply action and small static pages, and that each of these shows a logged-out visitor
 * the log-in form.
 */
namespace OnlineJobPortal.Tests;

public class SeekerTests
{
    [Fact]
    public async Task HomeListsEveryJob()
    {
        var company = await Visitor.SignedUp("Company");
        var id = await company.PostJob("Listed job");
        var page = await (await Visitor.SignedUp("User")).Get("/User/Home");
        // Every job's name links to its detail page by JobID.
        Assert.Contains($"href=\"/User/Job_Detail/{id}\">Listed job</a>", page);
    }

    [Fact]
    public async Task CategoryPageListsOnlyItsCategory()
    {
        var company = await Visitor.SignedUp("Company");
        var it = await company.PostJob("IT job", "IT");
        var hr = await company.PostJob("HR job", "HR");
        var user = await Visitor.SignedUp("User");
        Assert.Contains("href=\"/User/IT_Jobs\"", await user.Get("/User/Categories"));
        var page = await user.Get("/User/IT_Jobs");
        Assert.Contains($"/User/Job_Detail/{it}\"", page);
        // Category pages filter by JobCategory: the IT page lists the IT job and not the HR one,
        // which appears on the HR page instead.
        Assert.DoesNotContain($"/User/Job_Detail/{hr}\"", page);
        Assert.Contains($"/User/Job_Detail/{hr}\"", await user.Get("/User/HR_Jobs"));
    }

    [Fact]
    public async Task JobDetailShowsTheJobAndAnApplyForm()
    {
        var company = await Visitor.SignedUp("Company");
        var id = await company.PostJob("Detailed job");
        var page = await (await Visitor.SignedUp("User")).Get($"/User/Job_Detail/{id}");
        Assert.Contains("<h2>Detailed job</h2>", page);
        Assert.Contains("Company: Name Company", page);
        // The stored salary 1500 is shown without the decimal that sqlite3 prints.
        Assert.Contains("Salary: 1500", page);
        Assert.Contains("action=\"/User/Apply\"", page);
        // The apply form carries the job's id in a hidden ID field, the same field posted to
        // /User/Apply.
        Assert.Contains(("ID", id.ToString()), Visitor.Hidden(page));
    }

    [Fact]
    public async Task ApplyLeavesAPendingApplication()
    {
        var company = await Visitor.SignedUp("Company");
        var id = await company.PostJob("Wanted job");
        var user = await Visitor.SignedUp("User");
        var page = await user.Post("/User/Apply", ("ID", id.ToString()));
        Assert.Contains("Application sent", page);
        // A new application is stored as Pending; a duplicate row would show up as
        // Pending,Pending.
        Assert.Equal("Pending", Visitor.Sql("select group_concat(Status) from ApplyforJob where JobID = @p1 and UserID = @p2", id, user.Id));
    }

    [Fact]
    public async Task SeekerPages()
    {
        var user = await Visitor.SignedUp("User");
        Assert.Contains("href=\"/Resume/ViewResume\"", await user.Get("/User/CV"));
        Assert.Contains("href=\"/User/Home\"", await user.Get("/User/Index"));
        Assert.Contains("Application sent", await user.Get("/User/ApplyResult"));
    }

    [Fact]
    public async Task LoggedOutVisitorGetsTheLogInPage()
    {
        var company = await Visitor.SignedUp("Company");
        var id = await company.PostJob("Hidden job");
        var stranger = new Visitor();
        foreach (var path in new[] { "/User/Home", "/User/Categories", "/User/IT_Jobs", $"/User/Job_Detail/{id}", "/User/CV" })
            Assert.Contains("action=\"/Home/VerifyUser\"", await stranger.Get(path));
        await stranger.Post("/User/Apply", ("ID", id.ToString()));
        // A logged-out apply must not create an application row.
        Assert.Equal("0", Visitor.Sql("select count(*) from ApplyforJob where JobID = @p1", id));
    }
}
