// Stand-in for the app's REST backend (api/users, AddContacts, contactDetails, notificationuser, account/Register), users from a JSON file, data in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

var builder = WebApplication.CreateBuilder(args);
builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
var app = builder.Build();

var users = JsonSerializer.Deserialize<List<User>>(File.ReadAllText(builder.Configuration["data"] ?? throw new ArgumentException("--data USERS.json is required")));

// A bearer token of a known user on every call but the password reset.
app.Use(async (context, next) =>
{
    var header = context.Request.Headers.Authorization.ToString();
    var token = header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? header.Substring(7).Trim() : null;
    bool known;
    lock (users) known = token != null && users.Any(u => u.Token == token);
    if (!known && !context.Request.Path.StartsWithSegments("/api/account/Register", StringComparison.OrdinalIgnoreCase))
        context.Response.StatusCode = StatusCodes.Status401Unauthorized;
    else
        await next(context);
});

object Suggest(User u) => new
{
    u.ID, u.Age, u.JobName, u.GenderID, u.EmailAddress, Password = (string)null, u.DisplayName, u.Jid, u.City,
    UserCuisines = u.Cuisines, UserInterests = u.Interests, u.MoreAboutMe, u.UserName, u.ProfileImage,
    UserContacts = u.Contacts, u.HoroscoteID, ImageId = 0
};

object Buddy(User u) => new
{
    u.ID, u.Age, u.DisplayName, u.EmailAddress, u.GenderID, u.Jid, u.City, u.MoreAboutMe, u.HoroscoteID,
    u.JobName, u.ProfileImage, CuisineNames = u.Cuisines, InterestNames = u.Interests
};

// 31: the users of gender 1; 32: of gender 2.
app.MapGet("/api/users/{kind:int}", (int kind) =>
{
    if (kind != 31 && kind != 32) return Results.NotFound();
    lock (users) return Results.Ok(users.Where(u => u.GenderID == kind - 30).Select(Suggest).ToList());
});

app.MapPost("/api/AddContacts", (UserContacts body) =>
{
    lock (users)
    {
        var user = users.FirstOrDefault(u => u.ID == body.UserID);
        if (user == null || !users.Any(u => u.ID == body.ContactUserID)) return Results.BadRequest();
        if (!user.Contacts.Contains(body.ContactUserID)) user.Contacts.Add(body.ContactUserID);
        return Results.Ok();
    }
});

app.MapPost("/api/contactDetails", (List<int> ids) =>
{
    lock (users) return Results.Ok(ids.Select(id => users.FirstOrDefault(u => u.ID == id)).Where(u => u != null).Select(Buddy).ToList());
});

app.MapGet("/api/notificationuser/{jid}", (string jid) =>
{
    lock (users)
    {
        var user = users.FirstOrDefault(u => u.Jid == jid);
        return user == null ? Results.NotFound() : Results.Ok(Buddy(user));
    }
});

app.MapPost("/api/account/Register", (SetPasswordBindingModel body) =>
{
    lock (users)
    {
        var user = users.FirstOrDefault(u => string.Equals(u.EmailAddress, body.Email, StringComparison.OrdinalIgnoreCase));
        if (user == null || string.IsNullOrEmpty(body.Password) || body.Password != body.ConfirmPassword) return Results.BadRequest();
        user.Password = body.Password;
        return Results.Ok();
    }
});

app.Run();

class User
{
    public int ID { get; set; }
    public string EmailAddress { get; set; }
    public string Password { get; set; }
    public string Token { get; set; }
    public string DisplayName { get; set; }
    public string UserName { get; set; }
    public string Jid { get; set; }
    public int GenderID { get; set; }
    public int Age { get; set; }
    public string City { get; set; }
    public string JobName { get; set; }
    public string MoreAboutMe { get; set; }
    public int HoroscoteID { get; set; }
    public List<string> Cuisines { get; set; } = new List<string>();
    public List<string> Interests { get; set; } = new List<string>();
    public byte[] ProfileImage { get; set; }
    public List<int> Contacts { get; set; } = new List<int>();
}

class UserContacts { public int UserID { get; set; } public int ContactUserID { get; set; } }

class SetPasswordBindingModel
{
    public string Email { get; set; }
    public string Password { get; set; }
    public string ConfirmPassword { get; set; }
    public bool IsResetPassword { get; set; }
}
