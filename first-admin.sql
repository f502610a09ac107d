-- The first session of a real user: profile 1 "Admin", its active employee 1 and the active user
-- account 1 (username admin, password admin) whose password expires four months after loading.
INSERT INTO Profiles (Id, Description, ShortName) VALUES (1, 'Acceso Universal', 'Admin')
  ON DUPLICATE KEY UPDATE Description = VALUES(Description), ShortName = VALUES(ShortName);
INSERT INTO Employees (Id, ProfileId, Name, FatherLastName, ShortName, Status, HasUserAccount, TelnelorEmail)
  VALUES (1, 1, 'System', 'Administrator', 'Sys Admin', 2, 1, 'admin@localhost')
  ON DUPLICATE KEY UPDATE ProfileId = VALUES(ProfileId), Status = VALUES(Status),
    HasUserAccount = VALUES(HasUserAccount), TelnelorEmail = VALUES(TelnelorEmail);
INSERT INTO Users (Id, EmployeeId, Username, Password, Status, PasswordExpiryUtc)
  VALUES (1, 1, 'admin', '0DPiKuNIrrVmD8IUCuw1hQxNqZc=', 1, DATE_ADD(UTC_TIMESTAMP(), INTERVAL 4 MONTH))
  ON DUPLICATE KEY UPDATE EmployeeId = VALUES(EmployeeId), Status = VALUES(Status),
    PasswordExpiryUtc = VALUES(PasswordExpiryUtc);
