-- Finished-products handbook (018 ProductionForm through 004 dataBaseConnect.createDA_Production):
-- the products of a production type are the goods (SprTovar) listed in its tbProd.
-- The lookups the form reads (tbSort, SprEdIz, tbPriznNac, SprRaz1/2, tbCountry, tbPredpr,
-- SprPriznSyria, SprGrup/SprPGrup/SprVid) are tables of 010_tables_main.sql, read by the form's own SQL.

-- Full name of a product: its kind, the two sub-classifications of its subgroup (code 0 = none)
-- and its own name, e.g. 'Хлеб' + 'пшеничный' + 'в/с' + 'нарезной'. The dialog edits only the
-- parts, so the procedures make NameT from them.
CREATE FUNCTION ProductionNameT(KodGr int, KodPGr int, KodVid int, KodR1 int, KodR2 int, NameTov varchar)
RETURNS varchar LANGUAGE sql STABLE AS $$
    SELECT left(concat_ws(' ', nullif(rtrim(v.NameVid), ''), nullif(rtrim(r1.NameR1), ''),
                          nullif(rtrim(r2.NameR2), ''), nullif(rtrim(ProductionNameT.NameTov), '')), 90)
    FROM (SELECT 1) x
    LEFT JOIN SprVid v ON v.KodGr = ProductionNameT.KodGr AND v.KodPGr = ProductionNameT.KodPGr
                      AND v.KodVid = ProductionNameT.KodVid
    LEFT JOIN SprRaz1 r1 ON r1.KodGr = ProductionNameT.KodGr AND r1.KodPGr = ProductionNameT.KodPGr
                        AND r1.KodR1 = ProductionNameT.KodR1
    LEFT JOIN SprRaz2 r2 ON r2.KodGr = ProductionNameT.KodGr AND r2.KodPGr = ProductionNameT.KodPGr
                        AND r2.KodR2 = ProductionNameT.KodR2
$$;

-- dbo.selProduction: the products of a production type with the names of their unit, grade and
-- markup sign.
CREATE FUNCTION selProduction(IdEnterprise int DEFAULT NULL)
RETURNS TABLE(PNT int, KodGr tinyint, KodPGr tinyint, KodVid tinyint, KodR1 tinyint, KodR2 tinyint,
    NameT varchar(90), NameTov varchar(30), Art varchar(30), Sertif varchar(255), Ves numeric(7,2),
    EdIzID smallint, EdIz varchar(15), IdSort tinyint, NameSort varchar(15), Jirn numeric(5,2),
    Vlajn numeric(5,2), MinUp numeric(7,3), VidUp varchar(5), Fasov numeric(7,3), IdPredpr int,
    IdCountry smallint, PNTTar1 int, PNTTar2 int, DatePrih datetime, SrokGodn varchar(16),
    PriznSyria varchar(50), CenO numeric(18,3), IdPriznNac tinyint, NamePriznNac varchar(50),
    NDS numeric(5,2), IdEnterprise int, PrSyrja tinyint)
LANGUAGE sql STABLE AS $$
    SELECT st.PNT, st.KodGr, st.KodPGr, st.KodVid, st.KodR1, st.KodR2, st.NameT, st.NameTov, st.Art,
           st.Sertif, st.Ves, st.EdIzID, e.EdIz, st.IdSort, s.NameSort, st.Jirn, st.Vlajn, st.MinUp,
           st.VidUp, st.Fasov, st.IdPredpr, st.IdCountry, st.PNTTar1, st.PNTTar2, st.DatePrih,
           st.SrokGodn, st.PriznSyria, st.CenO, st.IdPriznNac, n.NamePriznNac, st.NDS, p.IdEnterprise,
           st.PrSyrja
    FROM SprTovar st
    JOIN tbProd p ON p.PNT = st.PNT
    LEFT JOIN SprEdIz e ON e.EdIzID = st.EdIzID
    LEFT JOIN tbSort s ON s.IdSort = st.IdSort
    LEFT JOIN tbPriznNac n ON n.IdPriznNac = st.IdPriznNac
    WHERE p.IdEnterprise = selProduction.IdEnterprise
$$;

-- dbo.insProduction: a new product, listed at once in the production type's tbProd.
CREATE FUNCTION insProduction(KodGr int DEFAULT NULL, KodPGr int DEFAULT NULL, KodVid int DEFAULT NULL,
    KodR1 int DEFAULT NULL, KodR2 int DEFAULT NULL, NameTov varchar DEFAULT NULL, NameT varchar DEFAULT NULL,
    IdSort int DEFAULT NULL, EdIzID int DEFAULT NULL, PriznSyria varchar DEFAULT NULL,
    DatePrih timestamp DEFAULT NULL, SrokGodn varchar DEFAULT NULL, Sertif varchar DEFAULT NULL,
    VidUp varchar DEFAULT NULL, MinUp numeric DEFAULT NULL, Fasov numeric DEFAULT NULL,
    Art varchar DEFAULT NULL, Vlajn numeric DEFAULT NULL, Jirn numeric DEFAULT NULL,
    IdPredpr int DEFAULT NULL, IdCountry int DEFAULT NULL, PNTTar1 int DEFAULT NULL,
    PNTTar2 int DEFAULT NULL, Ves numeric DEFAULT NULL, CenO numeric DEFAULT NULL,
    NDS numeric DEFAULT NULL, IdPriznNac int DEFAULT NULL, IdEnterprise int DEFAULT NULL,
    PrSyrja int DEFAULT NULL)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    NewPNT int;
BEGIN
    INSERT INTO SprTovar (KodGr, KodPGr, KodVid, KodR1, KodR2, NameT, NameTov, Art, Sertif, Ves,
        EdIzID, IdSort, Jirn, Vlajn, MinUp, VidUp, Fasov, IdPredpr, IdCountry, PNTTar1, PNTTar2,
        DatePrih, SrokGodn, PriznSyria, CenO, IdPriznNac, NDS, PrSyrja)
    VALUES (KodGr, KodPGr, KodVid, KodR1, KodR2,
        coalesce(NameT, ProductionNameT(KodGr, KodPGr, KodVid, KodR1, KodR2, NameTov)),
        NameTov, Art, Sertif, Ves, EdIzID, IdSort, Jirn, Vlajn, MinUp, VidUp, Fasov, IdPredpr,
        IdCountry, PNTTar1, PNTTar2, DatePrih, SrokGodn, PriznSyria, CenO, IdPriznNac, NDS, PrSyrja)
    RETURNING SprTovar.PNT INTO NewPNT;
    INSERT INTO tbProd (PNT, IdEnterprise) VALUES (NewPNT, IdEnterprise);
END $$;

-- dbo.updProduction: the product's values; its full name follows the edited parts.
CREATE FUNCTION updProduction(PNT int, KodGr int DEFAULT NULL, KodPGr int DEFAULT NULL,
    KodVid int DEFAULT NULL, KodR1 int DEFAULT NULL, KodR2 int DEFAULT NULL, NameTov varchar DEFAULT NULL,
    IdSort int DEFAULT NULL, EdIzID int DEFAULT NULL, PriznSyria varchar DEFAULT NULL,
    DatePrih timestamp DEFAULT NULL, SrokGodn varchar DEFAULT NULL, Sertif varchar DEFAULT NULL,
    VidUp varchar DEFAULT NULL, MinUp numeric DEFAULT NULL, Fasov numeric DEFAULT NULL,
    Art varchar DEFAULT NULL, Vlajn numeric DEFAULT NULL, Jirn numeric DEFAULT NULL,
    IdPredpr int DEFAULT NULL, IdCountry int DEFAULT NULL, PNTTar1 int DEFAULT NULL,
    PNTTar2 int DEFAULT NULL, Ves numeric DEFAULT NULL, CenO numeric DEFAULT NULL,
    NDS numeric DEFAULT NULL, IdPriznNac int DEFAULT NULL, IdEnterprise int DEFAULT NULL,
    PrSyrja int DEFAULT NULL)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    UPDATE SprTovar t SET KodGr = updProduction.KodGr, KodPGr = updProduction.KodPGr,
        KodVid = updProduction.KodVid, KodR1 = updProduction.KodR1, KodR2 = updProduction.KodR2,
        NameT = ProductionNameT(updProduction.KodGr, updProduction.KodPGr, updProduction.KodVid,
                                updProduction.KodR1, updProduction.KodR2, updProduction.NameTov),
        NameTov = updProduction.NameTov, Art = updProduction.Art, Sertif = updProduction.Sertif,
        Ves = updProduction.Ves, EdIzID = updProduction.EdIzID, IdSort = updProduction.IdSort,
        Jirn = updProduction.Jirn, Vlajn = updProduction.Vlajn, MinUp = updProduction.MinUp,
        VidUp = updProduction.VidUp, Fasov = updProduction.Fasov, IdPredpr = updProduction.IdPredpr,
        IdCountry = updProduction.IdCountry, PNTTar1 = updProduction.PNTTar1,
        PNTTar2 = updProduction.PNTTar2, DatePrih = updProduction.DatePrih,
        SrokGodn = updProduction.SrokGodn, PriznSyria = updProduction.PriznSyria,
        CenO = updProduction.CenO, IdPriznNac = updProduction.IdPriznNac, NDS = updProduction.NDS,
        PrSyrja = updProduction.PrSyrja
    WHERE t.PNT = updProduction.PNT;
END $$;

-- dbo.delProduction: the product leaves the production type's list; a product no production type
-- lists any more leaves the goods too.
CREATE FUNCTION delProduction(IdEnterprise int, PNT int)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    DELETE FROM tbProd p WHERE p.PNT = delProduction.PNT AND p.IdEnterprise = delProduction.IdEnterprise;
    DELETE FROM SprTovar t WHERE t.PNT = delProduction.PNT
        AND NOT EXISTS (SELECT 1 FROM tbProd p WHERE p.PNT = delProduction.PNT)
        AND NOT EXISTS (SELECT 1 FROM tbSyrie s WHERE s.PNT = delProduction.PNT);
END $$;
