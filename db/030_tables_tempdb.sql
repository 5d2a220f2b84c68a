-- tempdb: the inventory work table (tempdb.dbo.syrInvOst) the inventory list reads and updates:
-- book remains Ostatok at price CenO, counted OstatokF, difference OstatokIt, and their sums.
CREATE TABLE syrInvOst (
    PNT         int NOT NULL PRIMARY KEY,
    NameVidTov  varchar(90) COLLATE ci,
    Art         varchar(30) COLLATE ci,
    KodGr       tinyint,
    KodPGr      tinyint,
    EdIz        varchar(15) COLLATE ci,
    Ostatok     numeric(18,3),
    OstatokF    numeric(18,3),
    OstatokIt   numeric(18,3),
    CenO        numeric(18,3),
    CenRoz      numeric(18,3),
    SumO        numeric(18,2),
    SumF        numeric(18,2),
    SumIt       numeric(18,2)
);
