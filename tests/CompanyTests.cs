/*
 * Checks the company side of the portal: posting, editing and deleting jobs, listing applications
 * to a company's own jobs, and marking chosen applicants as selected. Each change is also
 * attempted without a log-in and by a second company, and SQL queries then confirm nothing moved,
 * so ownership must be enforced on the server and not just by hiding links.
 */
namespace OnlineJobPortal.Tests;

public class CompanyTests
{
    [Fact]
    public async Task HomeListsTheApplicationsToTheCompanysJobs()
    {
        var company = await Visitor.SignedUp("Company");
        var id = await company.PostJob("Applied job");
        var other = await Visitor.SignedUp("Company");
        var user = await Visitor.SignedUp("User");
        await user.Post("/User/Apply", ("ID", id.ToString()));
        // The user has applied only once, so this single ApplyID is the one the company's page
        // must offer.
        var apply = Visitor.Sql("select ApplyID from ApplyforJob where UserID = @p1", user.Id);
        var page = await company.Get("/Job/Home");
        Assert.Contains($"name=\"selectedEmp\" value=\"{apply}\"", page);
        // Each application row shows applicant name, email, job name and status, with a fresh
        // application shown as Pending.
        Assert.Contains($"<td>Name User</td><td>{user.Email}</td><td>Applied job</td><td>Pending</td>", page);
        // The company's landing page after log-in already lists the applications to its jobs.
        Assert.Contains(user.Email, await new Visitor().Post("/Home/VerifyUser", ("Email", company.Email), ("Password", "secret"), ("Type", "Company")));
        // A different company must not see this applicant.
        Assert.DoesNotContain(user.Email, await other.Get("/Job/Home"));
    }

    [Fact]
    public async Task PostedJobIsStoredUnderTheCompanyOnly()
    {
        var company = await Visitor.SignedUp("Company");
        Assert.Contains("action=\"/Job/SaveJob\"", await company.Get("/Job/AddJob"));
        var id = await company.PostJob("Own job", "HR");
        // PostJob sends 2 vacancies and salary 1500, which sqlite3 prints as 1500.0; CompanyName
        // must equal the account's Name.
        Assert.Equal($"{company.Id}|Name Company|Own job|HR|2|1500.0",
            Visitor.Sql("select CompanyID, CompanyName, JobName, JobCategory, No_of_Vacancies, Salary from Job where JobID = @p1", id));
        Assert.Contains($"href=\"/Job/EditJob/{id}\"", await company.Get("/Job/EditJob1"));
        var other = await Visitor.SignedUp("Company");
        // EditJob1 lists only the signed-in company's jobs.
        Assert.DoesNotContain($"/Job/EditJob/{id}\"", await other.Get("/Job/EditJob1"));
    }

    [Fact]
    public async Task EditChangesTheJobAndKeepsItsCompany()
    {
        var company = await Visitor.SignedUp("Company");
        var id = await company.PostJob("Old name", "IT");
        var form = await company.Get($"/Job/EditJob/{id}");
        Assert.Contains("name=\"JobCategory\" type=\"text\" value=\"IT\"", form);
        Assert.Contains("name=\"JobType\" type=\"text\" value=\"Full time\"", form);
        // The hidden fields, such as the job's id, are taken from the form as a browser would send
        // them, then the edited values are appended.
        var fields = Visitor.Hidden(form).Concat([("JobName", "New name"), ("JobCategory", "HR"),
            ("JobType", "Part time"), ("Salary", "900")]).ToArray();
        await new Visitor().Post("/Job/UpdateJob", fields);
        await (await Visitor.SignedUp("Company")).Post("/Job/UpdateJob", fields);
        // Updates posted logged out or by another company must leave the job unchanged.
        Assert.Equal($"{company.Id}|Old name", Visitor.Sql("select CompanyID, JobName from Job where JobID = @p1", id));
        await company.Post("/Job/UpdateJob", fields);
        Assert.Equal($"{company.Id}|Name Company|New name|HR|Part time|900.0",
            Visitor.Sql("select CompanyID, CompanyName, JobName, JobCategory, JobType, Salary from Job where JobID = @p1", id));
        await company.Get("/Job/EditJob/999999");
        // An unknown job id answers 404 rather than an empty form.
        Assert.Equal(System.Net.HttpStatusCode.NotFound, company.Last.StatusCode);
    }

    [Fact]
    public async Task DeleteRemovesTheJob()
    {
        var company = await Visitor.SignedUp("Company");
        var id = await company.PostJob("Doomed job");
        var kept = await company.PostJob("Kept job");
        var user = await Visitor.SignedUp("User");
        await user.Post("/User/Apply", ("ID", id.ToString()));
        await user.Post("/User/Apply", ("ID", kept.ToString()));
        Assert.Contains($"href=\"/Job/DeleteJob1/{id}\"", await company.Get("/Job/DeleteJob"));
        await new Visitor().Get($"/Job/DeleteJob1/{id}");
        await (await Visitor.SignedUp("Company")).Get($"/Job/DeleteJob1/{id}");
        // Delete requests from a stranger or another company must leave the job row in place.
        Assert.Equal("1", Visitor.Sql("select count(*) from Job where JobID = @p1", id));
        await company.Get($"/Job/DeleteJob1/{id}");
        // Deleting a job removes its applications too, but only its own: the application to the
        // kept job stays, giving 0|0|1.
        Assert.Equal("0|0|1", Visitor.Sql("select (select count(*) from Job where JobID = @p1), " +
            "(select count(*) from ApplyforJob where JobID = @p1), (select count(*) from ApplyforJob where JobID = @p2)", id, kept));
    }

    [Fact]
    public async Task SelectingMarksExactlyTheChosenApplications()
    {
        var company = await Visitor.SignedUp("Company");
        var id = await company.PostJob("Popular job");
        for (int i = 0; i < 3; i++)
            await (await Visitor.SignedUp("User")).Post("/User/Apply", ("ID", id.ToString()));
        var applies = Visitor.Sql("select ApplyID from ApplyforJob where JobID = @p1 order by ApplyID", id).Split('\n');
        await new Visitor().Post("/Job/selected", ("selectedEmp", applies[1]));
        // Selection attempts logged out or by another company; the final check shows applies[1]
        // stays Pending.
        await (await Visitor.SignedUp("Company")).Post("/Job/selected", ("selectedEmp", applies[1]));
        // Posting with nothing selected is accepted and still answers with the confirmation.
        Assert.Contains("Applicants selected", await company.Post("/Job/selected"));
        var page = await company.Post("/Job/selected", ("selectedEmp", applies[0]), ("selectedEmp", applies[2]));
        Assert.Contains("Applicants selected", page);
        // Of the three applications ordered by ApplyID, only the first and third become Selected.
        Assert.Equal("Selected,Pending,Selected",
            Visitor.Sql("select group_concat(Status) from (select Status from ApplyforJob where JobID = @p1 order by ApplyID)", id));
    }
}
