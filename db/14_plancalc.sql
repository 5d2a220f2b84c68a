-- Planned costing (011 CalcPlanItemsForm, DataPlanCalcForm; 009 FormRaschPlanCalc, ReestrRoznCen).
-- The tables tbFormRaschPlanCalc, tbRaschPlanCalc, tbDataPlanCalc and tbReestrCenRozCaption/String are in
-- 020_tables_technolog.sql; the forms' own SQL (and CalcPlanItemsForm.resx) reads and writes them.

-- The item values of a costing go with it, and with the formula they were computed by; the lines
-- of a retail-price register go with the register.
ALTER TABLE tbDataPlanCalc ADD FOREIGN KEY (IdRaschPlanCalc)
    REFERENCES tbRaschPlanCalc (IdRaschPlanCalc) ON DELETE CASCADE;
ALTER TABLE tbDataPlanCalc ADD FOREIGN KEY (IdFormula)
    REFERENCES tbFormRaschPlanCalc (IdFormula) ON DELETE CASCADE;
ALTER TABLE tbReestrCenRozString ADD FOREIGN KEY (IdReestrCenRoz)
    REFERENCES tbReestrCenRozCaption (IdReestrCenRoz) ON DELETE CASCADE;

-- dbo.[clcCopyFormuls]: gives the costing one value line (tbDataPlanCalc) for each formula of the
-- enterprise it has none for yet, in the order of the formulas; the lines it has keep their data.
-- Lines of formulas that are not the enterprise's are dropped. DataPlanCalcForm numbers the lines
-- in this order ($C01, $C02, ...).
CREATE FUNCTION clcCopyFormuls(IdRaschPlanCalc int, IdEnterprise int) RETURNS int
LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM tbDataPlanCalc d
    WHERE d.IdRaschPlanCalc = clcCopyFormuls.IdRaschPlanCalc
      AND NOT EXISTS (SELECT 1 FROM tbFormRaschPlanCalc f
                      WHERE f.IdFormula = d.IdFormula AND f.IdEnterprise = clcCopyFormuls.IdEnterprise);
    INSERT INTO tbDataPlanCalc (IdRaschPlanCalc, IdFormula)
    SELECT clcCopyFormuls.IdRaschPlanCalc, f.IdFormula
    FROM tbFormRaschPlanCalc f
    WHERE f.IdEnterprise = clcCopyFormuls.IdEnterprise
      AND NOT EXISTS (SELECT 1 FROM tbDataPlanCalc d
                      WHERE d.IdRaschPlanCalc = clcCopyFormuls.IdRaschPlanCalc AND d.IdFormula = f.IdFormula)
    ORDER BY f.IdFormula;
    RETURN 0;
END $$;

-- dbo.selStringCalcPlan: the lines of the production recipe of a costing with the current price
-- of each raw material in the store KodSkl (moving average; 0 when it has none) and the price
-- entered for the preliminary calculation (Price, 0 until entered). A recipe element line
-- (ElemRecipe = 1) has its element's name and unit and no price. In the order of the raw-material
-- attribute, then by name.
CREATE FUNCTION selStringCalcPlan(p_IdFactRec int, p_KodSkl int DEFAULT NULL)
RETURNS TABLE(IdFactStr int, IdFactRec int, PNT int, Rash float, Cena float, Price float,
    PriznakCalcWater boolean, IdPriznSyria smallint, NamePriznSyria varchar(30), OrdNumber tinyint,
    ElemRecipe int, NameT varchar(90), NameSort varchar(15), EdIz varchar(15), NameElRec varchar(50),
    eielrEdIz varchar(15))
LANGUAGE sql STABLE AS $$
    SELECT s.IdFactStr, s.IdFactRec, s.PNT, coalesce(s.Rash, 0),
        CASE WHEN s.ElemRecipe = 0 THEN coalesce(GetCena(NULL, p_KodSkl, s.PNT, NULL), 0) ELSE 0 END::float,
        coalesce(s.Price, 0), s.PriznakCalcWater, coalesce(s.IdPriznSyria, 0)::smallint,
        coalesce(p.NamePriznSyria, ''), coalesce(p.OrdNumber, 0)::tinyint, s.ElemRecipe,
        coalesce(t.NameT, el.NameElRec, ''),
        CASE WHEN s.ElemRecipe = 0 THEN coalesce(ts.NameSort, '') ELSE coalesce(es.NameSort, '') END,
        coalesce(e.EdIz, ''), el.NameElRec, ee.EdIz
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

-- dbo.updStringCalcPlan: keeps a recipe line's "scaled by yield" mark and its preliminary price.
CREATE FUNCTION updStringCalcPlan(Original_IdFactStr int, PriznakCalcWater boolean DEFAULT NULL,
    Price float DEFAULT NULL, OUT rows_affected int)
LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    UPDATE tbFactRecString SET PriznakCalcWater = coalesce(updStringCalcPlan.PriznakCalcWater, false),
        Price = updStringCalcPlan.Price
    WHERE tbFactRecString.IdFactStr = updStringCalcPlan.Original_IdFactStr;
    GET DIAGNOSTICS rows_affected = ROW_COUNT;
END $$;
