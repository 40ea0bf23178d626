-- The Import Driver's user store: the SQLite schema that Mono's SqliteMembershipProvider (Users),
-- SqliteRoleProvider (Roles, UsersInRoles) and SqliteProfileProvider (Profiles, ProfileData) use, with sample
-- users, roles and profile values for the application "/". The build turns it into ProfileStore.sqlite beside
-- ProfileImporter.exe. A profile value is stored as the provider stores a string: base64 of its BinaryFormatter
-- form; the comment beside each gives the plain value.
CREATE TABLE Users (
  pId TEXT NOT NULL PRIMARY KEY, Username TEXT NOT NULL, ApplicationName TEXT NOT NULL, Email TEXT, Comment TEXT,
  Password TEXT, PasswordQuestion TEXT, PasswordAnswer TEXT, IsApproved BOOLEAN, LastActivityDate DATETIME,
  LastLoginDate DATETIME, LastPasswordChangedDate DATETIME, CreationDate DATETIME, IsOnLine BOOLEAN,
  IsLockedOut BOOLEAN, LastLockedOutDate DATETIME, FailedPasswordAttemptCount INTEGER,
  FailedPasswordAttemptWindowStart DATETIME, FailedPasswordAnswerAttemptCount INTEGER,
  FailedPasswordAnswerAttemptWindowStart DATETIME);
CREATE TABLE Roles (Rolename TEXT NOT NULL, ApplicationName TEXT NOT NULL, PRIMARY KEY (Rolename, ApplicationName));
CREATE TABLE UsersInRoles (Username TEXT NOT NULL, Rolename TEXT NOT NULL, ApplicationName TEXT NOT NULL,
  PRIMARY KEY (Username, Rolename, ApplicationName));
CREATE TABLE Profiles (pId TEXT NOT NULL PRIMARY KEY, Username TEXT NOT NULL, ApplicationName TEXT NOT NULL,
  IsAnonymous BOOLEAN, LastActivityDate DATETIME, LastUpdatedDate DATETIME);
CREATE TABLE ProfileData (pId TEXT NOT NULL PRIMARY KEY, Profile TEXT NOT NULL, Name TEXT NOT NULL, ValueString TEXT,
  ValueBinary BLOB);

INSERT INTO Users VALUES
  ('6f1c3e8a-0001-4c1e-9d2a-000000000001', 'alice', '/', 'alice@example.org', NULL, 'alice-secret', NULL, NULL, 1,
   '2024-01-10 09:00:00', '2024-01-10 09:00:00', '2024-01-02 09:00:00', '2024-01-02 09:00:00', 0, 0,
   '2024-01-02 09:00:00', 0, '2024-01-02 09:00:00', 0, '2024-01-02 09:00:00'),
  ('6f1c3e8a-0002-4c1e-9d2a-000000000002', 'bob', '/', 'bob@example.org', NULL, 'bob-secret', NULL, NULL, 1,
   '2024-01-11 09:00:00', '2024-01-11 09:00:00', '2024-01-03 09:00:00', '2024-01-03 09:00:00', 0, 0,
   '2024-01-03 09:00:00', 0, '2024-01-03 09:00:00', 0, '2024-01-03 09:00:00'),
  ('6f1c3e8a-0003-4c1e-9d2a-000000000003', 'carol', '/', 'carol@example.org', NULL, 'carol-secret', NULL, NULL, 1,
   '2024-01-12 09:00:00', '2024-01-12 09:00:00', '2024-01-04 09:00:00', '2024-01-04 09:00:00', 0, 0,
   '2024-01-04 09:00:00', 0, '2024-01-04 09:00:00', 0, '2024-01-04 09:00:00');

INSERT INTO Roles VALUES ('Editors', '/'), ('Readers', '/');
INSERT INTO UsersInRoles VALUES ('alice', 'Editors', '/'), ('alice', 'Readers', '/'), ('bob', 'Readers', '/');

INSERT INTO Profiles VALUES
  ('9a2b7c4d-0001-4f3e-8b1a-000000000001', 'alice', '/', 0, '2024-01-10 09:00:00', '2024-01-10 09:00:00'),
  ('9a2b7c4d-0002-4f3e-8b1a-000000000002', 'bob', '/', 0, '2024-01-11 09:00:00', '2024-01-11 09:00:00');
INSERT INTO ProfileData VALUES
  ('5d8e1f2a-0001-4a7b-9c3d-000000000001', '9a2b7c4d-0001-4f3e-8b1a-000000000001', 'FirstName', 'AAEAAAD/////AQAAAAAAAAAGAQAAAAVBbGljZQs=', NULL), -- Alice
  ('5d8e1f2a-0002-4a7b-9c3d-000000000002', '9a2b7c4d-0001-4f3e-8b1a-000000000001', 'LastName', 'AAEAAAD/////AQAAAAAAAAAGAQAAAAZBcmNoZXIL', NULL), -- Archer
  ('5d8e1f2a-0003-4a7b-9c3d-000000000003', '9a2b7c4d-0001-4f3e-8b1a-000000000001', 'Department', 'AAEAAAD/////AQAAAAAAAAAGAQAAAAhSZXNlYXJjaAs=', NULL), -- Research
  ('5d8e1f2a-0004-4a7b-9c3d-000000000004', '9a2b7c4d-0002-4f3e-8b1a-000000000002', 'FirstName', 'AAEAAAD/////AQAAAAAAAAAGAQAAAANCb2IL', NULL), -- Bob
  ('5d8e1f2a-0005-4a7b-9c3d-000000000005', '9a2b7c4d-0002-4f3e-8b1a-000000000002', 'Department', 'AAEAAAD/////AQAAAAAAAAAGAQAAAAVTYWxlcws=', NULL), -- Sales
  ('5d8e1f2a-0006-4a7b-9c3d-000000000006', '9a2b7c4d-0002-4f3e-8b1a-000000000002', 'WorkPhone', 'AAEAAAD/////AQAAAAAAAAAGAQAAAAsrMSA1NTUgMDEwMAs=', NULL); -- +1 555 0100
