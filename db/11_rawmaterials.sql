-- The raw-materials handbook of a production type (006 _Syrie / frmRawMaterialCalc / frmRawMaterial
-- through 004 dataBaseConnect.createDA_RawMaterial and createDA_RawMaterial_Calc, createDA_Remains):
-- an enterprise's raw materials are its tbSyrie rows joined to the goods catalogue SprTovar.
-- Prices and remains come from GetCena / GetOstatok (050_functions.sql) by the valuation method.

-- The raw materials with price and remains at a store (KodSkl; -1 = all stores) on a day.
-- @Groups comes in two forms: the WHERE text the costing handbook builds over the aliases syr
-- (tbSyrie) and st (SprTovar), e.g. " WHERE  syr.IdEnterprise = 5 AND (st.KodGr = 3 OR st.KodGr = 7)";
-- or the comma list of group codes the document picker sends ("3,7,12", empty = all groups), which
-- lists every raw material of the catalogue (PriznSyria set) in those groups.
-- @ValueOut: the behaviour group (tbGrOper.TypeGrOper) of the operation @Oper, 0 when there is none.
CREATE FUNCTION SelectSyrie(IdMetodOcenki int DEFAULT NULL, KodSkl int DEFAULT NULL, Groups varchar DEFAULT NULL,
    Oper int DEFAULT NULL, DateDoc timestamp DEFAULT NULL, DOC_TYPE tinyint DEFAULT NULL,
    INOUT ValueOut int DEFAULT NULL, OUT rs refcursor) LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE
    v_from  text;
    v_where text;
    v_codes int[];
BEGIN
    SELECT g.TypeGrOper INTO ValueOut FROM tbGrOper g WHERE g.IdGrOper = SelectSyrie.Oper;
    ValueOut := coalesce(ValueOut, 0);
    IF coalesce(SelectSyrie.Groups, '') ~* '^\s*WHERE\s' THEN
        -- The program's own condition text: only names, numbers, =, AND/OR and brackets.
        IF SelectSyrie.Groups !~ '^[A-Za-z0-9_ .=()]*$' THEN
            RAISE EXCEPTION 'SelectSyrie: bad @Groups %', SelectSyrie.Groups;
        END IF;
        v_from := 'tbSyrie syr JOIN SprTovar st ON st.PNT = syr.PNT';
        v_where := SelectSyrie.Groups;
    ELSE
        v_codes := coalesce(string_to_array(nullif(regexp_replace(coalesce(SelectSyrie.Groups, ''), '\s', '', 'g'), ''), ',')::int[], '{}');
        v_from := 'SprTovar st LEFT JOIN LATERAL (SELECT s.* FROM tbSyrie s WHERE s.PNT = st.PNT'
               || ' ORDER BY s.IdEnterprise LIMIT 1) syr ON true';
        v_where := ' WHERE st.PriznSyria IS NOT NULL AND (cardinality($4) = 0 OR st.KodGr = ANY ($4))';
    END IF;
    OPEN rs FOR EXECUTE
        'SELECT st.PNT, st.KodGr, st.KodPGr, st.KodVid, st.KodR1, st.KodR2, st.NameT, st.NameTov, st.Art,'
     || ' st.Sertif, st.Ves, st.EdIzID, ei.EdIz, st.IdSort, ss.NameSort, st.Jirn, st.Vlajn, st.MinUp, st.VidUp,'
     || ' st.Fasov, st.IdPredpr, st.IdCountry, st.PNTTar1, st.PNTTar2, st.DatePrih, st.SrokGodn, st.PriznSyria,'
     || ' GetCena($1, $2, st.PNT, $3) AS CenO, st.IdPriznNac, pn.NamePriznNac, st.NDS, syr.IdEnterprise,'
     || ' st.PNT AS pnt_as_key, GetOstatok($1, $2, st.PNT, $3) AS Ostatok, syr.NalTr, syr.SkidPost, syr.NacPosr,'
     || ' st.PrSyrja, syr.NacObpit, syr.SkidPokup, syr.CenPriobr'
     || ' FROM ' || v_from
     || ' LEFT JOIN SprEdIz ei ON ei.EdIzID = st.EdIzID LEFT JOIN tbSort ss ON ss.IdSort = st.IdSort'
     || ' LEFT JOIN tbPriznNac pn ON pn.IdPriznNac = st.IdPriznNac '
     || v_where || ' ORDER BY st.NameT'
        USING SelectSyrie.IdMetodOcenki, SelectSyrie.KodSkl, coalesce(SelectSyrie.DateDoc, localtimestamp), v_codes;
END $$;

-- The same list for the costing screens, today.
CREATE FUNCTION tchSelectSyrie(IdMetodOcenki int DEFAULT NULL, KodSkl int DEFAULT NULL, Groups varchar DEFAULT NULL)
RETURNS refcursor LANGUAGE sql AS $$
    SELECT s.rs FROM SelectSyrie(IdMetodOcenki => tchSelectSyrie.IdMetodOcenki, KodSkl => tchSelectSyrie.KodSkl,
        Groups => tchSelectSyrie.Groups, DateDoc => localtimestamp) s
$$;

-- Remains of the raw materials of the groups in the comma list @Groups (empty = all) at a store at
-- the end of a day; @PrOper = 1 leaves out the items with no remains.
CREATE FUNCTION selRemainsSyrie(KodSkl int DEFAULT NULL, ToDate timestamp DEFAULT NULL, PrOper boolean DEFAULT NULL,
    Groups varchar DEFAULT NULL, OUT return_value int, OUT rs refcursor) LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE
    v_codes int[] := coalesce(string_to_array(nullif(regexp_replace(coalesce(selRemainsSyrie.Groups, ''), '\s', '', 'g'), ''), ',')::int[], '{}');
BEGIN
    OPEN rs FOR
        SELECT q.* FROM (
            SELECT st.PNT, st.KodGr, st.KodPGr, st.KodVid, st.NameT, ss.NameSort, ei.EdIz,
                   GetOstatok(NULL, selRemainsSyrie.KodSkl, st.PNT, coalesce(selRemainsSyrie.ToDate, localtimestamp)) AS Ostatok
            FROM SprTovar st LEFT JOIN SprEdIz ei ON ei.EdIzID = st.EdIzID LEFT JOIN tbSort ss ON ss.IdSort = st.IdSort
            WHERE st.PriznSyria IS NOT NULL AND (cardinality(v_codes) = 0 OR st.KodGr = ANY (v_codes))) q
        WHERE NOT coalesce(selRemainsSyrie.PrOper, false) OR q.Ostatok <> 0
        ORDER BY q.NameT;
    return_value := 0;
END $$;

-- A new raw material: a catalogue row (PNT made here; PriznSyria 1 = main raw material unless given)
-- and, unless @InsTbSyrie = 0, the enterprise's row with its purchase price and percentages.
-- The row is given back so the caller's DataRow gets its PNT.
CREATE FUNCTION insSyrie(KodGr tinyint DEFAULT NULL, KodPGr tinyint DEFAULT NULL, KodVid tinyint DEFAULT NULL,
    KodR1 tinyint DEFAULT NULL, KodR2 tinyint DEFAULT NULL, NameT varchar DEFAULT NULL, NameTov varchar DEFAULT NULL,
    EdIzID smallint DEFAULT NULL, IdSort tinyint DEFAULT NULL, PrSyrja tinyint DEFAULT NULL, PriznSyria varchar DEFAULT NULL,
    DatePrih timestamp DEFAULT NULL, SrokGodn varchar DEFAULT NULL, Sertif varchar DEFAULT NULL, VidUp varchar DEFAULT NULL,
    MinUp numeric DEFAULT NULL, Fasov numeric DEFAULT NULL, Art varchar DEFAULT NULL, Vlajn numeric DEFAULT NULL,
    Jirn numeric DEFAULT NULL, IdPredpr int DEFAULT NULL, IdCountry smallint DEFAULT NULL, PNTTar1 int DEFAULT NULL,
    PNTTar2 int DEFAULT NULL, Ves numeric DEFAULT NULL, CenO numeric DEFAULT NULL, NDS numeric DEFAULT NULL,
    IdPriznNac tinyint DEFAULT NULL, IdEnterprise int DEFAULT NULL, NalTr numeric DEFAULT NULL,
    SkidPost numeric DEFAULT NULL, NacPosr numeric DEFAULT NULL, CenPriobr float DEFAULT NULL,
    InsTbSyrie boolean DEFAULT true, OUT return_value int, OUT rs refcursor) LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE
    v_pnt int;
BEGIN
    INSERT INTO SprTovar (KodGr, KodPGr, KodVid, KodR1, KodR2, NameT, NameTov, EdIzID, IdSort, PrSyrja, PriznSyria,
        DatePrih, SrokGodn, Sertif, VidUp, MinUp, Fasov, Art, Vlajn, Jirn, IdPredpr, IdCountry, PNTTar1, PNTTar2,
        Ves, CenO, NDS, IdPriznNac)
    VALUES (insSyrie.KodGr, insSyrie.KodPGr, insSyrie.KodVid, insSyrie.KodR1, insSyrie.KodR2,
        coalesce(insSyrie.NameT, insSyrie.NameTov), insSyrie.NameTov, insSyrie.EdIzID, insSyrie.IdSort, insSyrie.PrSyrja,
        coalesce(insSyrie.PriznSyria, '1'), insSyrie.DatePrih, insSyrie.SrokGodn, insSyrie.Sertif, insSyrie.VidUp,
        insSyrie.MinUp, insSyrie.Fasov, insSyrie.Art, insSyrie.Vlajn, insSyrie.Jirn, insSyrie.IdPredpr, insSyrie.IdCountry,
        insSyrie.PNTTar1, insSyrie.PNTTar2, insSyrie.Ves, insSyrie.CenO, insSyrie.NDS, insSyrie.IdPriznNac)
    RETURNING SprTovar.PNT INTO v_pnt;
    IF coalesce(insSyrie.InsTbSyrie, true) THEN
        INSERT INTO tbSyrie (PNT, IdEnterprise, CenPriobr, NalTr, SkidPost, NacPosr)
        VALUES (v_pnt, insSyrie.IdEnterprise, insSyrie.CenPriobr, insSyrie.NalTr, insSyrie.SkidPost, insSyrie.NacPosr);
    END IF;
    return_value := v_pnt;
    OPEN rs FOR SELECT t.PNT, t.NameT, insSyrie.IdEnterprise AS IdEnterprise FROM SprTovar t WHERE t.PNT = v_pnt;
END $$;

-- Changes a raw material. The group codes, the full name and the catalogue price are not changed
-- (the price shown is the one by the valuation method); a full name that was the short name follows
-- it. Values one of the two callers does not send (PrSyrja, PriznSyria, the enterprise's purchase
-- price and percentages) stay as stored.
CREATE FUNCTION updSyrie(KodR1 tinyint DEFAULT NULL, KodR2 tinyint DEFAULT NULL, NameTov varchar DEFAULT NULL,
    EdIzID smallint DEFAULT NULL, IdSort tinyint DEFAULT NULL, PrSyrja tinyint DEFAULT NULL, PriznSyria varchar DEFAULT NULL,
    DatePrih timestamp DEFAULT NULL, SrokGodn varchar DEFAULT NULL, Sertif varchar DEFAULT NULL, VidUp varchar DEFAULT NULL,
    MinUp numeric DEFAULT NULL, Fasov numeric DEFAULT NULL, Art varchar DEFAULT NULL, Vlajn numeric DEFAULT NULL,
    Jirn numeric DEFAULT NULL, IdPredpr int DEFAULT NULL, IdCountry smallint DEFAULT NULL, PNTTar1 int DEFAULT NULL,
    PNTTar2 int DEFAULT NULL, Ves numeric DEFAULT NULL, NDS numeric DEFAULT NULL, IdPriznNac tinyint DEFAULT NULL,
    PNT int DEFAULT NULL, NalTr numeric DEFAULT NULL, SkidPost numeric DEFAULT NULL, NacPosr numeric DEFAULT NULL,
    IdEnterprise int DEFAULT NULL, CenPriobr float DEFAULT NULL,
    OUT return_value int, OUT rows_affected int) LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    UPDATE SprTovar t SET KodR1 = updSyrie.KodR1, KodR2 = updSyrie.KodR2,
        NameT = CASE WHEN t.NameT IS NOT DISTINCT FROM t.NameTov THEN updSyrie.NameTov ELSE t.NameT END,
        NameTov = updSyrie.NameTov, EdIzID = updSyrie.EdIzID, IdSort = updSyrie.IdSort,
        PrSyrja = coalesce(updSyrie.PrSyrja, t.PrSyrja), PriznSyria = coalesce(updSyrie.PriznSyria, t.PriznSyria),
        DatePrih = updSyrie.DatePrih, SrokGodn = updSyrie.SrokGodn, Sertif = updSyrie.Sertif, VidUp = updSyrie.VidUp,
        MinUp = updSyrie.MinUp, Fasov = updSyrie.Fasov, Art = updSyrie.Art, Vlajn = updSyrie.Vlajn, Jirn = updSyrie.Jirn,
        IdPredpr = updSyrie.IdPredpr, IdCountry = updSyrie.IdCountry, PNTTar1 = updSyrie.PNTTar1,
        PNTTar2 = updSyrie.PNTTar2, Ves = updSyrie.Ves, NDS = updSyrie.NDS, IdPriznNac = updSyrie.IdPriznNac
    WHERE t.PNT = updSyrie.PNT;
    GET DIAGNOSTICS rows_affected = ROW_COUNT;
    IF updSyrie.IdEnterprise IS NOT NULL AND rows_affected > 0 THEN
        INSERT INTO tbSyrie AS s (PNT, IdEnterprise, CenPriobr, NalTr, SkidPost, NacPosr)
        VALUES (updSyrie.PNT, updSyrie.IdEnterprise, updSyrie.CenPriobr, updSyrie.NalTr, updSyrie.SkidPost, updSyrie.NacPosr)
        ON CONFLICT (PNT, IdEnterprise) DO UPDATE SET CenPriobr = coalesce(EXCLUDED.CenPriobr, s.CenPriobr),
            NalTr = coalesce(EXCLUDED.NalTr, s.NalTr), SkidPost = coalesce(EXCLUDED.SkidPost, s.SkidPost),
            NacPosr = coalesce(EXCLUDED.NacPosr, s.NacPosr);
    END IF;
    return_value := 0;
END $$;

-- Takes a raw material off an enterprise's list (the catalogue row stays: other modules share it).
-- Refused while the enterprise's recipes or the substitutions use it.
CREATE FUNCTION delSyrie(PNT int DEFAULT NULL, IdEnterprise int DEFAULT NULL, OUT return_value int)
LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    IF EXISTS (SELECT 1 FROM tbNormRecString ns JOIN tbNormRecCaption nc ON nc.IdNormRec = ns.IdNormRec
               WHERE ns.PNT = delSyrie.PNT AND nc.IdEnterprise = delSyrie.IdEnterprise)
       OR EXISTS (SELECT 1 FROM tbFactRecString fs JOIN tbFactRecCaption fc ON fc.IdFactRec = fs.IdFactRec
                  JOIN tbNormRecCaption nc ON nc.IdNormRec = fc.IdNormRec
                  WHERE fs.PNT = delSyrie.PNT AND fs.ElemRecipe = 0 AND nc.IdEnterprise = delSyrie.IdEnterprise)
       OR EXISTS (SELECT 1 FROM tbZamen zm WHERE zm.PNT1 = delSyrie.PNT OR zm.PNT2 = delSyrie.PNT) THEN
        RAISE EXCEPTION 'Удаление невозможно: сырье используется в документах производства или в справочнике замен';
    END IF;
    DELETE FROM tbSyrie s WHERE s.PNT = delSyrie.PNT AND s.IdEnterprise = delSyrie.IdEnterprise;
    return_value := 0;
END $$;
