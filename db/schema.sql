CREATE TABLE MappedRetailUsers (sLoginUserId varchar(20), sLoginGroupId varchar(20), nStatus int, nProductAllowed int, bODINUser boolean);
CREATE TABLE UCCDetails (sClientId varchar(20), sGroupId varchar(20), sPANNo char(10));
INSERT INTO MappedRetailUsers VALUES ('C001', 'G1', 1, 3, true), ('C002', 'G1', 2, 1, false), ('C003', 'G2', 3, 0, false), ('D''SOUZA', 'G2', 1, 1, true);
INSERT INTO UCCDetails VALUES ('C001', 'G1', 'ABCDE1234F');
