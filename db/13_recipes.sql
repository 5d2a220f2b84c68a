-- Normative and production recipes (017 NormRecipeForm, 011 FactRecipeForm). The tables
-- tbNormRecCaption/String and tbFactRecCaption/String are in 020_tables_technolog.sql, the next
-- document number GetNormRecNumDoc and the price/remains functions GetCena/GetOstatok in
-- 050_functions.sql. The normative recipe's own SQL is in NormRecipeForm.resx; the production
-- recipe's lines go through calculationDatabase.createDA_FactRec (004) and the functions below.

-- The lines of a recipe go with it; a normative recipe that a production recipe was made from
-- cannot be deleted (the forms report "Не может быть удалено" / the write error).
ALTER TABLE tbNormRecString ADD FOREIGN KEY (IdNormRec)
    REFERENCES tbNormRecCaption (IdNormRec) ON DELETE CASCADE;
ALTER TABLE tbFactRecString ADD FOREIGN KEY (IdFactRec)
    REFERENCES tbFactRecCaption (IdFactRec) ON DELETE CASCADE;
ALTER TABLE tbFactRecCaption ADD FOREIGN KEY (IdNormRec)
    REFERENCES tbNormRecCaption (IdNormRec);

-- dbo.selFactRec: the lines of a production recipe with the price and the remains of each raw
-- material in the store KodSkl by the valuation method on the recipe's date. A line with
-- ElemRecipe = 1 is a recipe element: its PNT is tbElRec.IdElRec, its name NameElRec and its unit
-- eielrEdIz; it has no price or remains. Lines in the order of the raw-material attribute, then by name.
-- (Parameters carry the p_ prefix because the result has a column IdFactRec.)
CREATE FUNCTION selFactRec(p_IdFactRec int, p_IdMetodOcenki int DEFAULT NULL, p_KodSkl int DEFAULT NULL,
    p_Date timestamp DEFAULT NULL)
RETURNS TABLE(IdFactStr int, IdFactRec int, PNT int, Rash float, Data float, IdPriznSyria smallint,
    PriznakCalcWater boolean, NameT varchar(90), NameSort varchar(15), EdIz varchar(15), Cena float,
    Ostatok float, KodGr tinyint, OrdNumber tinyint, NameElRec varchar(50), EdIzId int,
    eielrEdIz varchar(15), ElemRecipe int)
LANGUAGE sql STABLE AS $$
    SELECT s.IdFactStr, s.IdFactRec, s.PNT, coalesce(s.Rash, 0), coalesce(s.Data, 0),
        coalesce(s.IdPriznSyria, 0)::smallint, s.PriznakCalcWater,
        t.NameT, CASE WHEN s.ElemRecipe = 0 THEN coalesce(ts.NameSort, '') ELSE coalesce(es.NameSort, '') END,
        e.EdIz,
        CASE WHEN s.ElemRecipe = 0 THEN GetCena(p_IdMetodOcenki, p_KodSkl, s.PNT, p_Date)::float END,
        CASE WHEN s.ElemRecipe = 0 THEN GetOstatok(p_IdMetodOcenki, p_KodSkl, s.PNT, p_Date)::float END,
        coalesce(t.KodGr, 0)::tinyint, coalesce(p.OrdNumber, 0)::tinyint,
        el.NameElRec, coalesce(el.EdIzId, t.EdIzID, 0)::int, ee.EdIz, s.ElemRecipe
    FROM tbFactRecString s
    LEFT JOIN SprTovar t ON s.ElemRecipe = 0 AND t.PNT = s.PNT
    LEFT JOIN tbSort ts ON ts.IdSort = t.IdSort
    LEFT JOIN SprEdIz e ON e.EdIzID = t.EdIzID
    LEFT JOIN tbElRec el ON s.ElemRecipe <> 0 AND el.IdElRec = s.PNT
    LEFT JOIN tbSort es ON es.IdSort = el.IdSort
    LEFT JOIN SprEdIz ee ON ee.EdIzID = el.EdIzId
    LEFT JOIN SprPriznSyria p ON p.IdPriznSyria = s.IdPriznSyria
    WHERE s.IdFactRec = p_IdFactRec
    ORDER BY p.OrdNumber, coalesce(t.NameT, el.NameElRec), s.IdFactStr
$$;

-- dbo.insFactRec: a new line; gives it back as selFactRec shows it (the adapter takes the new
-- IdFactStr, names, price and remains from that row).
CREATE FUNCTION insFactRec(IdFactRec int, PNT int, Rash float DEFAULT NULL, Data float DEFAULT NULL,
    IdPriznSyria int DEFAULT NULL, PriznakCalcWater int DEFAULT NULL, ElemRecipe int DEFAULT NULL,
    IdMetodOcenki int DEFAULT NULL, KodSkl int DEFAULT NULL, Date timestamp DEFAULT NULL)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE
    newId int;
    rs refcursor;
BEGIN
    INSERT INTO tbFactRecString (IdFactRec, PNT, Rash, Data, IdPriznSyria, PriznakCalcWater, ElemRecipe)
    VALUES (insFactRec.IdFactRec, insFactRec.PNT, insFactRec.Rash, insFactRec.Data, insFactRec.IdPriznSyria,
        coalesce(insFactRec.PriznakCalcWater, 0) <> 0, coalesce(insFactRec.ElemRecipe, 0))
    RETURNING IdFactStr INTO newId;
    OPEN rs FOR SELECT * FROM selFactRec(insFactRec.IdFactRec, insFactRec.IdMetodOcenki,
        insFactRec.KodSkl, insFactRec.Date) f WHERE f.IdFactStr = newId;
    RETURN NEXT rs;
END $$;

-- dbo.updFactRec: the line loaded as Original_IdFactStr gets the new values; gives the line back as
-- selFactRec shows it. The count lets the adapter see a line that is no longer there.
CREATE FUNCTION updFactRec(Original_IdFactStr int, IdFactStr int DEFAULT NULL, IdFactRec int DEFAULT NULL,
    PNT int DEFAULT NULL, Rash float DEFAULT NULL, Data float DEFAULT NULL, IdPriznSyria int DEFAULT NULL,
    PriznakCalcWater int DEFAULT NULL, ElemRecipe int DEFAULT NULL, IdMetodOcenki int DEFAULT NULL,
    KodSkl int DEFAULT NULL, Date timestamp DEFAULT NULL, OUT rows_affected int, OUT rs refcursor)
LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    UPDATE tbFactRecString SET IdFactRec = updFactRec.IdFactRec, PNT = updFactRec.PNT,
        Rash = updFactRec.Rash, Data = updFactRec.Data, IdPriznSyria = updFactRec.IdPriznSyria,
        PriznakCalcWater = coalesce(updFactRec.PriznakCalcWater, 0) <> 0,
        ElemRecipe = coalesce(updFactRec.ElemRecipe, 0)
    WHERE tbFactRecString.IdFactStr = updFactRec.Original_IdFactStr;
    GET DIAGNOSTICS rows_affected = ROW_COUNT;
    OPEN rs FOR SELECT * FROM selFactRec(updFactRec.IdFactRec, updFactRec.IdMetodOcenki,
        updFactRec.KodSkl, updFactRec.Date) f WHERE f.IdFactStr = updFactRec.Original_IdFactStr;
END $$;

-- dbo.delFactRec
CREATE FUNCTION delFactRec(Original_IdFactStr int, OUT rows_affected int)
LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    DELETE FROM tbFactRecString WHERE tbFactRecString.IdFactStr = delFactRec.Original_IdFactStr;
    GET DIAGNOSTICS rows_affected = ROW_COUNT;
END $$;
