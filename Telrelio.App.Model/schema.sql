-- SQLite schema of TelrelioDataContext, as EF maps the current model (the store model that
-- EdmxWriter writes), and the rows that the code's fixed ids need.
PRAGMA foreign_keys = ON;

CREATE TABLE "AspNetUsers" (
    "Id" nvarchar(128) NOT NULL PRIMARY KEY,
    "FirstName" nvarchar(30) NOT NULL,
    "LastName" nvarchar(30) NOT NULL,
    "Nick" nvarchar(30) NOT NULL,
    "UserName" nvarchar(256) NOT NULL,
    "PasswordHash" nvarchar NULL
);

CREATE TABLE "AspNetRoles" (
    "Id" nvarchar(128) NOT NULL PRIMARY KEY,
    "Name" nvarchar(256) NOT NULL
);

CREATE TABLE "AspNetUserRoles" (
    "UserId" nvarchar(128) NOT NULL REFERENCES "AspNetUsers" ("Id") ON DELETE CASCADE,
    "RoleId" nvarchar(128) NOT NULL,
    PRIMARY KEY ("UserId", "RoleId")
);

CREATE TABLE "Artist" (
    "ID" integer NOT NULL PRIMARY KEY AUTOINCREMENT,
    "FirstName" nvarchar(20) NOT NULL,
    "LastName" nvarchar(20) NOT NULL
);

CREATE TABLE "Author" (
    "ID" integer NOT NULL PRIMARY KEY AUTOINCREMENT,
    "FirstName" nvarchar(50) NOT NULL,
    "LastName" nvarchar(50) NOT NULL,
    "BirthDate" nvarchar(20) NOT NULL,
    "BirthPlace" nvarchar(20) NOT NULL,
    "CV" nvarchar(1000) NOT NULL,
    "ImageName" nvarchar NULL,
    "UserID" nvarchar NULL,
    "Approved" bit NOT NULL,
    "CreatedDate" datetime NOT NULL,
    "CreatedBy" nvarchar(256) NULL,
    "UpdatedDate" datetime NOT NULL,
    "UpdatedBy" nvarchar(256) NULL
);

CREATE TABLE "Book" (
    "ID" integer NOT NULL PRIMARY KEY AUTOINCREMENT,
    "Name" nvarchar(100) NOT NULL,
    "OriginalName" nvarchar(100) NOT NULL,
    "Annotation" nvarchar NOT NULL,
    "Pages" int NOT NULL,
    "Time" nvarchar(500) NULL,
    "ISBN" nvarchar NULL,
    "LanguageID" int NOT NULL,
    "MainBook" int NULL,
    "ImageName" nvarchar NULL,
    "UserID" nvarchar NULL,
    "Approved" bit NOT NULL
);

CREATE TABLE "Genre" (
    "ID" integer NOT NULL PRIMARY KEY AUTOINCREMENT,
    "Name" nvarchar(30) NOT NULL
);

CREATE TABLE "Format" (
    "ID" integer NOT NULL PRIMARY KEY AUTOINCREMENT,
    "Name" nvarchar(30) NOT NULL
);

CREATE TABLE "KindOfBook" (
    "ID" integer NOT NULL PRIMARY KEY AUTOINCREMENT,
    "Name" nvarchar NULL
);

CREATE TABLE "Language" (
    "ID" integer NOT NULL PRIMARY KEY AUTOINCREMENT,
    "Name" nvarchar(20) NOT NULL
);

CREATE TABLE "Publishing_House" (
    "ID" integer NOT NULL PRIMARY KEY AUTOINCREMENT,
    "Name" nvarchar(30) NOT NULL,
    "CreatedDate" datetime NOT NULL,
    "CreatedBy" nvarchar(256) NULL,
    "UpdatedDate" datetime NOT NULL,
    "UpdatedBy" nvarchar(256) NULL
);

CREATE TABLE "ReviewType" (
    "ID" integer NOT NULL PRIMARY KEY AUTOINCREMENT,
    "Name" nvarchar NOT NULL
);

CREATE TABLE "Author_Book" (
    "ID" integer NOT NULL PRIMARY KEY AUTOINCREMENT,
    "BookID" int NOT NULL REFERENCES "Book" ("ID") ON DELETE CASCADE,
    "AuthorID" int NOT NULL REFERENCES "Author" ("ID") ON DELETE CASCADE,
    "Translator" nvarchar NOT NULL
);

CREATE TABLE "Book_Genre" (
    "ID" integer NOT NULL PRIMARY KEY AUTOINCREMENT,
    "BookID" int NOT NULL REFERENCES "Book" ("ID") ON DELETE CASCADE,
    "GenreID" int NOT NULL REFERENCES "Genre" ("ID") ON DELETE CASCADE
);

CREATE TABLE "Book_KindOfBook" (
    "ID" integer NOT NULL PRIMARY KEY AUTOINCREMENT,
    "BookID" int NOT NULL REFERENCES "Book" ("ID") ON DELETE CASCADE,
    "KindOfBookID" int NOT NULL REFERENCES "KindOfBook" ("ID") ON DELETE CASCADE,
    "Publishing_HouseID" int NOT NULL REFERENCES "Publishing_House" ("ID") ON DELETE CASCADE,
    "Relased" nvarchar NULL,
    "FormatID" int NOT NULL REFERENCES "Format" ("ID") ON DELETE CASCADE,
    "LanguageID" int NOT NULL REFERENCES "Language" ("ID") ON DELETE CASCADE
);

CREATE TABLE "Book_KindOfBook_Artist" (
    "ID" integer NOT NULL PRIMARY KEY AUTOINCREMENT,
    "ArtistID" int NOT NULL REFERENCES "Artist" ("ID") ON DELETE CASCADE,
    "Book_KindOfBookID" int NOT NULL REFERENCES "Book_KindOfBook" ("ID") ON DELETE CASCADE
);

CREATE TABLE "Review" (
    "ID" integer NOT NULL PRIMARY KEY AUTOINCREMENT,
    "Title" nvarchar NOT NULL,
    "Text" nvarchar NOT NULL,
    "BookID" int NOT NULL REFERENCES "Book" ("ID") ON DELETE CASCADE,
    "Date" datetime NOT NULL,
    "UserID" nvarchar(128) NOT NULL REFERENCES "AspNetUsers" ("Id") ON DELETE CASCADE,
    "Rating" int NOT NULL,
    "ReviewTypeID" int NOT NULL REFERENCES "ReviewType" ("ID") ON DELETE CASCADE,
    "Approved" bit NOT NULL
);

INSERT INTO "KindOfBook" ("ID", "Name") VALUES (1, 'kniha'), (2, 'audiokniha');
INSERT INTO "Format" ("ID", "Name") VALUES (1, 'neutrální');
INSERT INTO "Language" ("ID", "Name") VALUES (1, 'Český');
INSERT INTO "ReviewType" ("ID", "Name") VALUES (1, 'recenze'), (4, 'komentář');
INSERT INTO "AspNetRoles" ("Id", "Name") VALUES ('0', 'Admin'), ('1', 'User');
