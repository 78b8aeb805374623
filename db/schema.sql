-- Schema of the BraraRio database: the tables and stored procedures that the jobs call.

-- Interne Einträge (Schlüssel/Wert), u.a. die Lizenz einer Entwicklungsdatenbank (Schlüssel DBEngine).
CREATE TABLE Intern (
    intern_Id INT IDENTITY(1,1) PRIMARY KEY,
    intern_Key NVARCHAR(50) NOT NULL,
    intern_Wert NVARCHAR(255) NULL
);

-- Kunden, gespeichert über spKundeSpeichern (Main.Persist mit ParameterList).
CREATE TABLE Kunde (
    KundeId INT IDENTITY(1,1) PRIMARY KEY,
    Name NVARCHAR(100) NOT NULL,
    Umsatz FLOAT NULL,
    Aktiv BIT NOT NULL DEFAULT 1,
    Angelegt DATETIME NULL
);

-- Legt einen Kunden an (@KundeId = 0) oder ändert ihn; gibt die Id in @KundeId zurück.
CREATE PROCEDURE spKundeSpeichern
    @KundeId INT OUTPUT,
    @Name NVARCHAR(100),
    @Umsatz FLOAT
AS
BEGIN
    IF @KundeId = 0
    BEGIN
        INSERT INTO Kunde (Name, Umsatz, Angelegt) VALUES (@Name, @Umsatz, GETDATE());
        SET @KundeId = SCOPE_IDENTITY();
    END
    ELSE
        UPDATE Kunde SET Name = @Name, Umsatz = @Umsatz WHERE KundeId = @KundeId;
END

-- Gespeicherte Ansichten (Fensterlayouts, ViewBase) je Benutzer und Formular als XML (Main.TblView).
CREATE TABLE tblView (
    ViewId INT IDENTITY(1,1) PRIMARY KEY,
    UserId INT NOT NULL,
    FormKey NVARCHAR(100) NOT NULL,
    ViewXml NVARCHAR(MAX) NULL
);

-- Layoutwerte (Breite, Höhe, Lage, Zustand, Schriftgröße ...) je Formular und Benutzer (Main.TblUserLayout).
CREATE TABLE tblUserLayout (
    UserLayoutId INT IDENTITY(1,1) PRIMARY KEY,
    FormKey NVARCHAR(100) NOT NULL,
    UserId INT NOT NULL,
    Tag NVARCHAR(50) NOT NULL,
    Wert NVARCHAR(255) NULL
);

-- Aufträge, die der Browser (DataGrid) im Programm zeigt (Navigation "Aufträge"), mit Beispielzeilen.
CREATE TABLE Auftrag (
    AuftragId INT IDENTITY(1,1) PRIMARY KEY,
    Kunde NVARCHAR(100) NOT NULL,
    Ort NVARCHAR(100) NULL,
    Menge INT NULL,
    Betrag FLOAT NULL,
    Datum DATETIME NULL
);
INSERT INTO Auftrag (Kunde, Ort, Menge, Betrag, Datum) VALUES ('Becker GmbH', 'Berlin', 12, 1520.5, '2024-01-15');
INSERT INTO Auftrag (Kunde, Ort, Menge, Betrag, Datum) VALUES ('Bauer KG', 'Hamburg', 3, 210.0, '2024-02-03');
INSERT INTO Auftrag (Kunde, Ort, Menge, Betrag, Datum) VALUES ('Schmidt AG', 'Berlin', 40, 8800.0, '2024-02-20');
INSERT INTO Auftrag (Kunde, Ort, Menge, Betrag, Datum) VALUES ('Wagner OHG', 'Bremen', 7, 455.25, '2024-03-11');
INSERT INTO Auftrag (Kunde, Ort, Menge, Betrag, Datum) VALUES ('Hoffmann', 'Bonn', 1, 99.9, '2024-03-12');
INSERT INTO Auftrag (Kunde, Ort, Menge, Betrag, Datum) VALUES ('Koch und Sohn', 'Berlin', 25, 3100.0, '2024-04-02');
INSERT INTO Auftrag (Kunde, Ort, Menge, Betrag, Datum) VALUES ('Richter', 'Dresden', 9, 1010.0, '2024-04-30');
INSERT INTO Auftrag (Kunde, Ort, Menge, Betrag, Datum) VALUES ('Klein GmbH', 'Bochum', 15, 2250.0, '2024-05-06');

-- Gespeicherte Ansichten des Browsers je Band (ViewKey); ViewRetrieve liefert die des Benutzers und die
-- öffentlichen, mit @ViewId = 0 alle, sonst die eine.
CREATE TABLE tblBrowserView (
    ViewId INT IDENTITY(1,1) PRIMARY KEY,
    ViewKey NVARCHAR(100) NOT NULL,
    ViewName NVARCHAR(100) NULL,
    ViewCaption NVARCHAR(100) NULL,
    ViewConfiguration NVARCHAR(MAX) NULL,
    ViewDescription NVARCHAR(255) NULL,
    ViewVisibleLevel INT NULL,
    ViewSynchMode INT NULL,
    ViewIsPublic BIT NULL,
    ViewIsLocked BIT NULL,
    ViewCopyFromID INT NULL,
    ViewCopyFromName NVARCHAR(100) NULL,
    UserIdCreated INT NULL,
    Created DATETIME NULL,
    UserIdUpdated INT NULL,
    Updated DATETIME NULL
);

CREATE PROCEDURE ViewRetrieve
    @UserId INT,
    @ViewId INT
AS
BEGIN
    SELECT * FROM tblBrowserView
    WHERE (@ViewId = 0 OR ViewId = @ViewId) AND (ViewIsPublic = 1 OR UserIdCreated = @UserId);
END

-- Legt eine Ansicht des Browsers an (@ViewId = 0) oder ändert sie; gibt die Id in @ViewId zurück.
-- Geändert wird nur eine eigene oder öffentliche Ansicht.
CREATE PROCEDURE ViewPersist
    @UserId INT,
    @ViewName NVARCHAR(100),
    @ViewCaption NVARCHAR(100),
    @ViewKey NVARCHAR(100),
    @ViewConfiguration NVARCHAR(MAX),
    @ViewDescription NVARCHAR(255),
    @ViewVisibleLevel INT,
    @ViewSynchMode INT,
    @ViewIsPublic BIT,
    @ViewIsLocked BIT,
    @ViewCopyFromID INT,
    @ViewCopyFromName NVARCHAR(100),
    @ViewId INT OUTPUT
AS
BEGIN
    IF @ViewId = 0
    BEGIN
        INSERT INTO tblBrowserView (ViewKey, ViewName, ViewCaption, ViewConfiguration, ViewDescription, ViewVisibleLevel,
            ViewSynchMode, ViewIsPublic, ViewIsLocked, ViewCopyFromID, ViewCopyFromName, UserIdCreated, Created, UserIdUpdated, Updated)
        VALUES (@ViewKey, @ViewName, @ViewCaption, @ViewConfiguration, @ViewDescription, @ViewVisibleLevel,
            @ViewSynchMode, @ViewIsPublic, @ViewIsLocked, @ViewCopyFromID, @ViewCopyFromName, @UserId, GETDATE(), @UserId, GETDATE());
        SET @ViewId = SCOPE_IDENTITY();
    END
    ELSE
        UPDATE tblBrowserView SET ViewKey = @ViewKey, ViewName = @ViewName, ViewCaption = @ViewCaption,
            ViewConfiguration = @ViewConfiguration, ViewDescription = @ViewDescription, ViewVisibleLevel = @ViewVisibleLevel,
            ViewSynchMode = @ViewSynchMode, ViewIsPublic = @ViewIsPublic, ViewIsLocked = @ViewIsLocked,
            ViewCopyFromID = @ViewCopyFromID, ViewCopyFromName = @ViewCopyFromName, UserIdUpdated = @UserId, Updated = GETDATE()
        WHERE ViewId = @ViewId AND (ViewIsPublic = 1 OR UserIdCreated = @UserId);
END

-- Löscht eine eigene oder öffentliche Ansicht des Browsers.
CREATE PROCEDURE ViewDelete
    @UserId INT,
    @ViewId INT
AS
BEGIN
    DELETE FROM tblBrowserView WHERE ViewId = @ViewId AND (ViewIsPublic = 1 OR UserIdCreated = @UserId);
END

-- Wochentag wie Access' Weekday(Datum, ErsterTag): 1 für den ersten Tag der Woche. Der Parser (004) schreibt
-- Weekday(Datum) als dbo.Access_WeekDay(<erster Wochentag des Servers>, Datum); @FirstWeekday zählt wie
-- SET DATEFIRST (1 = Montag ... 7 = Sonntag). Der 01.01.1900 war ein Montag, so hängt das Ergebnis nicht
-- von der DATEFIRST-Einstellung der Sitzung ab.
CREATE FUNCTION dbo.Access_WeekDay (@FirstWeekday INT, @Datum DATETIME)
RETURNS INT
AS
BEGIN
    RETURN (DATEDIFF(day, '19000101', @Datum) + 8 - @FirstWeekday) % 7 + 1;
END
