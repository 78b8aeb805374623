/*
 * Runs the service client against an endpoint whose address comes from an environment variable. It
 * checks how the returned data maps into driver work times, daily driver and vehicle summaries,
 * and trips. The static constructor must finish before any client is created, because the client
 * reads its endpoint from the application configuration. Every test uses the same account and user
 * and varies only the password or the dates.
 */
using System;
using System.Configuration;
using System.Linq;
using System.ServiceModel.Configuration;
using BraraRio.TomTomService;
using Xunit;

public class TOTomTomServiceTests
{
    private static readonly DateTime Tag = new DateTime(2026, 3, 2);

    static TOTomTomServiceTests()
    {
        // Der Client liest den Endpunkt aus der App.config: seine Adresse auf den Ersatzdienst setzen.
        var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        var client = (ClientSection)config.GetSection("system.serviceModel/client");
        client.Endpoints[0].Address = new Uri(Environment.GetEnvironmentVariable("BRARARIO_WEBFLEET"));
        config.Save();
        ConfigurationManager.RefreshSection("system.serviceModel/client");
    }

    /// <summary>
    /// The arguments are account, user and password, as the error text in the last test shows.
    /// </summary>
    private static TOTomTomService Dienst(string pass = "geheim") => new TOTomTomService("brara", "dispo", pass);

    [Fact]
    public void Arbeitszeiten_eines_Fahrers_im_Zeitraum()
    {
        // The optional third argument limits the result to one driver number, and the empty-range
        // test leaves it out.
        var liste = Dienst().GetArbeitszeiten(Tag, Tag.AddDays(1), "F1");

        Assert.Equal(new[] { "W1|Arbeit|07:00|11:30|Hamburg|Lübeck", "W2|Pause|11:30|12:00|Lübeck|Lübeck" },
                     liste.Select(a => $"{a.ID}|{a.Status}|{a.Startzeit:HH:mm}|{a.Endzeit:HH:mm}|{a.Startort}|{a.Endort}"));
        // Every row carries the same driver and vehicle fields, so each work-time entry is linked
        // to both.
        Assert.All(liste, a => Assert.Equal("F1|drv-1|Anna Berg|V1|obj-1", $"{a.FahrerNr}|{a.FahrerID}|{a.FahrerBez}|{a.FahrzeugNr}|{a.FahrzeugID}"));
    }

    [Fact]
    public void Fahrerinfo_eines_Tages_summiert()
    {
        var info = Assert.Single(Dienst().GetFahrerinfo(Tag, "F1"));

        // Fahrzeit prints as a time span of 02:30:00, and Entfernung prints as 150.
        Assert.Equal("F1|drv-1|Anna Berg|02:30:00|150", $"{info.FahrerNr}|{info.FahrerID}|{info.FahrerName}|{info.Fahrzeit}|{info.Entfernung}");
    }

    [Fact]
    public void Fahrzeuginfo_eines_Tages()
    {
        var info = Assert.Single(Dienst().GetFahrzeugeinfo(Tag, "V1"));

        // Invariant culture keeps the decimal point in 12.4 whatever the machine culture is.
        Assert.Equal("V1|obj-1|Sprinter HH-BR 101|07:00|17:30|Hamburg|Hamburg|12.4",
                     string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}|{1}|{2}|{3:HH:mm}|{4:HH:mm}|{5}|{6}|{7}",
                                   info.FahrzeugNr, info.FahrzeugID, info.FahrzeugBez, info.Startzeit, info.Endzeit, info.Startort, info.Endort, info.Verbrauch));
    }

    [Fact]
    public void Fahrten_eines_Fahrers_im_Zeitraum()
    {
        var liste = Dienst().GetFahrteninfo(Tag, Tag.AddDays(1), "F1");

        Assert.Equal(new[] { "101|BusinessTrip|V1|Anna Berg|65", "102|PrivateTrip|V1|Anna Berg|60" },
                     liste.Select(f => $"{f.FahrtID}|{f.Fahrttyp}|{f.FahrzeugNr}|{f.FahrerBez}|{f.Entfernung}"));
    }

    [Fact]
    public void Zeitraum_ohne_Daten_gibt_leere_Listen()
    {
        var dienst = Dienst();
        var von = new DateTime(2026, 1, 1);

        // A range without data gives empty lists instead of null or an exception.
        Assert.Empty(dienst.GetArbeitszeiten(von, von.AddDays(1)));
        Assert.Empty(dienst.GetFahrerinfo(von));
        Assert.Empty(dienst.GetFahrzeugeinfo(von));
        Assert.Empty(dienst.GetFahrteninfo(von, von.AddDays(1)));
    }

    [Fact]
    public void Falsches_Passwort_wirft_TomTomServiceException_mit_Fehlertext()
    {
        var ex = Assert.Throws<TomTomServiceException>(() => Dienst("falsch").GetArbeitszeiten(Tag, Tag.AddDays(1)));

        // A rejected login surfaces as TomTomServiceException. It carries the service's result
        // code in ResultCode and the service's error text in Message.
        Assert.Equal(8, ex.ResultCode);
        Assert.Contains("user dispo of account brara not known", ex.Message);
    }
}
