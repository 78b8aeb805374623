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
