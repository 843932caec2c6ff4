CREATE TABLE Users (UserId serial PRIMARY KEY, UserLoginName text UNIQUE, UserPassword text, UserAuthType text,
  UserName text, UserHandler bool, UserDecisionMaker bool, UserAdministrator bool);
CREATE TABLE Cases (CaseId serial PRIMARY KEY, CaseUniqueId text, CaseName text, CaseDescription text,
  CaseSolution text, CaseStatus int, CaseCreated timestamp, CaseCreatedBy int);
CREATE TABLE CaseContacts (CaseId int, UserId int, CaseContactRole int);
CREATE TABLE CaseEvents (CaseEventId serial, CaseId int, CaseEventTime timestamp, CaseEventText text, UserId int);
CREATE TABLE Documents (DocumentId text, DocumentName text, DocumentPath text);
CREATE TABLE DocLinks (DocumentId text, LinkType text, LinkId text);
CREATE TABLE InfoItems (InfoId serial, InfoType text, InfoTitle text, InfoText text);

CREATE FUNCTION StatusName(int) RETURNS text LANGUAGE sql
  AS $$ SELECT (ARRAY['Öppen', 'Avslutad', 'Godkänd', 'Ej godkänd'])[$1 + 1] $$;
CREATE FUNCTION SeesCase(int, text) RETURNS bool LANGUAGE sql AS $$
  SELECT EXISTS (SELECT 1 FROM Users u JOIN Cases c ON c.CaseId = $1 WHERE u.UserLoginName = $2
    AND (c.CaseCreatedBy = u.UserId OR u.UserId IN (SELECT UserId FROM CaseContacts WHERE CaseId = $1))) $$;

INSERT INTO Users (UserLoginName, UserPassword, UserAuthType, UserName, UserHandler, UserDecisionMaker, UserAdministrator) VALUES
  ('admin', 'admin', NULL, 'Anna Admin', true, true, true),
  ('handlare', 'handlare', NULL, 'Hans Handläggare', true, false, false),
  ('beslut', 'beslut', NULL, 'Berit Beslutsfattare', false, true, false),
  ('anvandare', 'anvandare', NULL, 'Ulla Användare', false, false, false),
  ('katalog', NULL, 'AD', 'Karl Katalog', false, false, false);

INSERT INTO InfoItems (InfoType, InfoTitle, InfoText) VALUES
  ('INFO', 'Driftstopp i helgen', 'Systemet är stängt lördag.'),
  ('INFO', 'Ny version', 'Nu kan lösningar sökas.'),
  ('FAQ', 'Hur byter jag lösenord?', 'Fråga administratören.'),
  ('KB', 'Skrivaren skriver inte ut', 'Starta om skrivaren.'),
  ('KB', 'E-posten synkar inte', 'Ta bort kontot och lägg till det igen.');
