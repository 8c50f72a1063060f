/*
 * Checks pages reached from the public site: the JSON job search, the search results page, the
 * info pages and the category list, including which of them send a logged-out visitor away.
 */
using System.Text.Json;

namespace OnlineJobPortal.Tests;

public class VisitorPagesTests
{
    [Fact]
    public async Task SearchAnswersTheMatchingJobsAsJson()
    {
        var company = await Visitor.SignedUp("Company");
        // A GUID in the job name makes the search match only this job, so Single can be asserted.
        var name = "Json " + Guid.NewGuid().ToString("N");
        var id = await company.PostJob(name);
        var jobs = JsonDocument.Parse(await new Visitor().Get("/Home/Search?search=" + name)).RootElement;
        Assert.Equal(id, jobs.EnumerateArray().Single().GetProperty("JobID").GetInt32());
        Assert.Equal(name, jobs[0].GetProperty("JobName").GetString());
        // No match yields an empty JSON array, not an error.
        Assert.Equal("[]", await new Visitor().Get("/Home/Search?search=none" + name));
    }

    [Fact]
    public async Task SearchPageListsMatchesOrSaysNoneAndNeedsALogIn()
    {
        var company = await Visitor.SignedUp("Company");
        var name = "Page " + Guid.NewGuid().ToString("N");
        var id = await company.PostJob(name);
        var user = await Visitor.SignedUp("User");
        Assert.Contains($"href=\"/User/Job_Detail/{id}\">{name}</a>", await user.Get("/Home/Search1?search=" + name));
        Assert.Contains("No job matches", await user.Get("/Home/Search1?search=none" + name));
        var stranger = new Visitor();
        await stranger.Get("/Home/Search1?search=" + name);
        // The search page redirects a logged-out visitor to the root.
        Assert.Equal("/", stranger.Landed);
    }

    [Fact]
    public async Task InfoPagesAndCategories()
    {
        var visitor = new Visitor();
        foreach (var page in new[] { "AboutUs", "ContactUs", "TopJobs" })
        {
            await visitor.Get("/Home/" + page);
            Assert.Equal(System.Net.HttpStatusCode.OK, visitor.Last.StatusCode);
        }
        await visitor.Get("/Home/Categories");
        // Unlike the info pages, Categories sends a logged-out visitor back to the root.
        Assert.Equal("/", visitor.Landed);
        var categories = await (await Visitor.SignedUp("User")).Get("/Home/Categories");
        foreach (var action in new[] { "Admin_Jobs", "Marketing_Jobs", "IT_Jobs", "HR_Jobs", "Accounting_Jobs" })
            Assert.Contains($"href=\"/User/{action}\"", categories);
    }
}
