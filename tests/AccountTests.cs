/*
 * End-to-end checks of sign-up, log-in, log-out and gallery uploads, sent over HTTP through
 * Visitor to the running site and verified by querying its SQLite database. Each test signs up
 * fresh accounts with unique emails, so no test depends on rows left by another.
 */
namespace OnlineJobPortal.Tests;

public class AccountTests
{
    [Fact]
    public async Task HomePageOffersLogInAndSignUp()
    {
        var page = await new Visitor().Get("/");
        Assert.Contains("action=\"/Home/VerifyUser\"", page);
        Assert.Contains("href=\"/Account/Signup\"", page);
        // /Home/Index must serve the same log-in form as the root, including the account Type
        // field.
        Assert.Contains("name=\"Type\"", await new Visitor().Get("/Home/Index"));
    }

    [Fact]
    public async Task SignUpStoresTheUserWhoCanThenLogIn()
    {
        var form = await new Visitor().Get("/Account/Signup");
        // The sign-up form must carry client-side validation for matching passwords and a remote
        // email check.
        Assert.Contains("data-val-equalto=\"Password and Confirm Password donot match\"", form);
        Assert.Contains("data-val-remote-url=\"/Account/CheckUserName\"", form);
        var user = await Visitor.SignedUp("User");
        // sqlite3 joins columns with |, so one string checks the stored name, plain password, type
        // and phone.
        Assert.Equal("Name User|secret|User|0312345678", Visitor.Sql("select Name, Password, Type, PhoneNo from User where UserId = @p1", user.Id));
        Assert.Equal("/User/Home", user.Landed);
    }

    [Fact]
    public async Task EmailCheckAnswersFalseOnlyForATakenEmail()
    {
        var user = await Visitor.SignedUp("User");
        // The remote validator answers "false" for a taken email and "true" for a free one; the
        // "free" prefix yields an unused address.
        Assert.Equal("false", await new Visitor().Get("/Account/CheckUserName?Email=" + user.Email));
        Assert.Equal("true", await new Visitor().Get("/Account/CheckUserName?Email=free" + user.Email));
    }

    [Fact]
    public async Task LogInSendsEachTypeToItsStartPageAndAWrongPasswordBack()
    {
        var user = await Visitor.SignedUp("User");
        var company = await Visitor.SignedUp("Company");
        // Redirects are not followed, so the Location header of each log-in can be read.
        var visitor = new Visitor(followRedirects: false);
        await visitor.Post("/Home/VerifyUser", ("Email", user.Email), ("Password", "secret"), ("Type", "User"));
        Assert.Equal("/User/Home", visitor.Last.Headers.Location!.OriginalString);
        await visitor.Post("/Home/VerifyUser", ("Email", user.Email), ("Password", "secret"), ("Type", "Company"));
        // Even with Type posted as Company, a user account lands on /User/Home, so the stored type
        // decides the start page.
        Assert.Equal("/User/Home", visitor.Last.Headers.Location!.OriginalString);
        var page = await new Visitor().Post("/Home/VerifyUser", ("Email", company.Email), ("Password", "secret"), ("Type", "Company"));
        Assert.Contains("href=\"/Job/AddJob\"", page);
        Assert.Contains("Log out", page);
        var wrong = new Visitor();
        page = await wrong.Post("/Home/VerifyUser", ("Email", user.Email), ("Password", "wrong"), ("Type", "User"));
        Assert.Contains("action=\"/Home/VerifyUser\"", page);
        // A failed log-in must leave no session: the protected page still shows the log-in form.
        Assert.Contains("action=\"/Home/VerifyUser\"", await wrong.Get("/User/Home"));
        // An unknown email is handled like a wrong password.
        page = await wrong.Post("/Home/VerifyUser", ("Email", "nobody" + user.Email), ("Password", "secret"), ("Type", "User"));
        Assert.Contains("action=\"/Home/VerifyUser\"", page);
    }

    [Fact]
    public async Task LogOutEndsTheSession()
    {
        var user = await Visitor.SignedUp("User");
        Assert.Contains("href=\"/Account/Logout\"", await user.Get("/User/Home"));
        await user.Get("/Account/Logout");
        var page = await user.Get("/User/Home");
        Assert.Contains("action=\"/Home/VerifyUser\"", page);
        Assert.DoesNotContain("Log out", page);
    }

    [Fact]
    public async Task GalleryShowsAnUploadedPictureOnlyToALoggedInUser()
    {
        var user = await Visitor.SignedUp("User");
        const string newest = "select ImagePath from Gallery order by ImageID desc limit 1";
        // Upload always sends the three bytes 1, 2, 3, so the served image can be compared byte
        // for byte below.
        await user.Upload("/Account/UploadFile1", "file", "photo.png", []);
        var name = Visitor.Sql(newest);
        Assert.Contains($"src=\"/images/{name}\"", await user.Get("/Home/Gallery"));
        await user.Get("/images/" + name);
        Assert.Equal(new byte[] { 1, 2, 3 }, await user.Last.Content.ReadAsByteArrayAsync());
        await (await Visitor.SignedUp("User")).Upload("/Account/UploadFile1", "file", "photo.png", []);
        // A second upload with the same file name must be stored under a different name.
        Assert.NotEqual(name, Visitor.Sql(newest));
        var stranger = new Visitor();
        await stranger.Upload("/Account/UploadFile1", "file", "stranger.png", []);
        await user.Upload("/Account/UploadFile1", "file", "page.aspx", []);
        // Neither a logged-out upload nor an .aspx file may create a Gallery row, and no .aspx
        // file may reach the images folder.
        Assert.Equal("0", Visitor.Sql("select count(*) from Gallery where ImagePath like 'stranger%' or ImagePath like '%.aspx'"));
        Assert.Empty(Directory.GetFiles(Path.Combine(Visitor.WebRoot, "images"), "*.aspx"));
        await stranger.Get("/Home/Gallery");
        // A logged-out visitor asking for the gallery is redirected to the root.
        Assert.Equal("/", stranger.Landed);
    }
}
